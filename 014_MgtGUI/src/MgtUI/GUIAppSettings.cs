/*
 * Holds window layout settings and the last report path, with every value kept as a string. The
 * constructor gives each field a default. The properties read and write the fields directly, with
 * no parsing or checks, so any text, including null, can be stored.
 */
using System;

namespace MgtUI
{
  public class GUIAppSettings
  {
    #region Private attributes

    private string _position;
    private string _maximized;
    private string _collapseState;
    private string _horizontalSplitterDistance;
    private string _verticalSplitterDistance;
    private string _orientation;

    private string _lastReportPath;

    #endregion

    #region Public methods

    public GUIAppSettings()
    {
      _position = String.Empty;
      // Boolean flags are stored as text: false.ToString() gives "False", so readers must parse
      // the string back to a bool.
      _maximized = false.ToString();
      _collapseState = false.ToString();
      // Splitter distances and orientation start empty, so any code parsing them as numbers or
      // enum names must handle the empty case.
      _horizontalSplitterDistance = String.Empty;
      _verticalSplitterDistance = String.Empty;
      _orientation = String.Empty;

      _lastReportPath = String.Empty;
    }

    #endregion

    #region Public Property

    public string Position
    {
      get
      {
        return _position;
      }
      set
      {
        _position = value;
      }
    }

    public string CollapseState
    {
      get
      {
        return _collapseState;
      }
      set
      {
        _collapseState = value;
      }
    }

    public string HorizontalSplitterDistance
    {
      get
      {
        return _horizontalSplitterDistance;
      }
      set
      {
        _horizontalSplitterDistance = value;
      }
    }

    public string VerticalSplitterDistance
    {
      get
      {
        return _verticalSplitterDistance;
      }
      set
      {
        _verticalSplitterDistance = value;
      }
    }

    public string Orientation
    {
      get
      {
        return _orientation;
      }
      set
      {
        _orientation = value;
      }
    }

    public string Maximized
    {
      get
      {
        return _maximized;
      }
      set
      {
        _maximized = value;
      }
    }

    public string LastReportPath
    {
      get
      {
        return _lastReportPath;
      }
      set
      {
        _lastReportPath = value;
      }
    }

    #endregion
  }
}
