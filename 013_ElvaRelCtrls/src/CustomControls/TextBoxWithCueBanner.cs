/*
 * Adds a cue banner, the hint text an empty edit control shows, to a TextBox by sending the Win32
 * EM_SETCUEBANNER message through SendMessage. CueBanner stores the last value it was given and
 * returns it, and queries the native control only when that stored value is null or empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ElvaRel.Ctrls.CustomControls
{
	internal class TextBoxWithCueBanner : TextBox
	{
		#region NativeMethods

		/// <summary>
		/// Holds only static members, and its private constructor prevents instances.
		/// </summary>
		private class NativeMethods
		{
			private const int EM_SETCUEBANNER = 0x1501;

			private const int EM_GETCUEBANNER = 0x1502;

			/// <summary>
			/// The string is marshalled as a UTF-16 pointer, which is the lParam form the cue
			/// banner messages take.
			/// </summary>
			[DllImport( "user32.dll", CharSet=CharSet.Auto )]
			private static extern int SendMessage(IntPtr hWnd, int msg, int wParam,
				[MarshalAs( UnmanagedType.LPWStr )] string lParam );

			private NativeMethods()
			{
			}

			public static string GetCueBanner( IntPtr handle )
			{
				string cueBanner = null;

				SendMessage( handle, TextBoxWithCueBanner.NativeMethods.EM_GETCUEBANNER, 0, cueBanner );

				return cueBanner;
			}

			public static void SetCueBanner( IntPtr handle, string cueBanner )
			{
				SendMessage( handle, TextBoxWithCueBanner.NativeMethods.EM_SETCUEBANNER, 0, cueBanner );
			}
		}

		#endregion

		#region fields

		/// <summary>
		/// Keeps the value last given to CueBanner so the getter can return it without asking the
		/// native control.
		/// </summary>
		private string _cueBanner;

		#endregion

		#region public properties

		public string CueBanner 
		{
			get 
			{
				string cueBanner = null; 

				if ( !String.IsNullOrEmpty( _cueBanner ) )
				{
					cueBanner = _cueBanner;
				}
				else
				{
					cueBanner = NativeMethods.GetCueBanner( this.Handle );
				}

				return cueBanner;
			}
			set 
			{ 
				// Reading Handle creates the window handle if it does not exist yet, so the banner
				// is sent even when it is set before the control is shown.
				_cueBanner = value;

				NativeMethods.SetCueBanner( this.Handle, value );
			}
		}

		#endregion

		#region Constructors/Destructor

		public TextBoxWithCueBanner()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
