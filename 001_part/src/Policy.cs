/*
 * Writes fixed policy definitions to an XML file. Each public method builds one or two Policy
 * objects from hard-coded type, name, id, condition and action strings, then writes them with an
 * XmlWriter in UTF-16 to the given path. The output has a Policies root holding Policy elements
 * with Type, Name and Id attributes and Conditions and Actions children, where each entry becomes
 * an element named after its name string. The private constructor and getters are used only by
 * these methods. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using System.Xml;


public class Policy
{
    /// <summary>
    /// One condition entry. Its name is written as an element name, so it has to be a legal XML
    /// name. Its value goes into that element's Value attribute.
    /// </summary>
    private struct condition
    {
        public string _name;
        public string _value; 

        public condition (string name, string value)
        {
            _name = name;
            _value = value;
        }
    }

    /// <summary>
    /// One action entry, written the same way as a condition. Its value is written only by the
    /// recall method.
    /// </summary>
    private struct action
    {
        public string _name;
        public string _value;

        public action (string name, string value)
        {
            _name = name;
            _value = value;
        }
    }

    string _type;
    string _name;
    string _id;
       
    /// <summary>
    /// The writers read fixed indexes ([0], and [1] for the purge policy), so the number of entries
    /// written is set by each method, not by the list length.
    /// </summary>
    List<condition> _conditions;
    List<action> _actions;

    /// <summary>
    /// Leaves every field null. It exists so callers can reach the instance generation methods,
    /// which build their own Policy objects.
    /// </summary>
    public Policy ()
    {
    }

    /// <summary>
    /// Keeps the given lists by reference rather than copying them.
    /// </summary>
    private Policy (string type, string name, string id, List<condition> conditions, List<action> actions)
    {
        _type = type;
        _name = name;
        _id = id;
        _conditions = conditions;
        _actions = actions;
    }

    private string Type
    {
        get
        {
            return _type;
        }
    }

    private string Name
    {
        get
        {
            return _name;
        }
    }

    private string Id
    {
        get
        {
            return _id;
        }
    }

    private List<condition> Conditions
    {
        get
        {
            return _conditions;
        }
    }

    private List<action> Actions
    {
        get
        {
            return _actions;
        }
    }

    /// <summary>
    /// Produces &lt;Policies&gt;&lt;Policy Type="Migration" Name="Recall"
    /// Id="1"&gt;&lt;Conditions&gt;&lt;FileTier1Status
    /// Value="purged"/&gt;&lt;/Conditions&gt;&lt;Actions&gt;&lt;CopyFileToTier
    /// Value="1"/&gt;&lt;/Actions&gt;&lt;/Policy&gt;&lt;/Policies&gt;.
    /// </summary>
    public void GenerateXmlFileForRecallPolicy(string path)
    {
        // These locals shadow the fields of the same names, so the instance this method runs on is
        // left unchanged.
        string _type = "Migration";
        string _name = "Recall";
        string _id = "1";

        List<condition> conditions = new List<condition>();
        condition cond = new condition("FileTier1Status", "purged");
        conditions.Add(cond);

        List<action> actions = new List<action>();
        action act = new action("CopyFileToTier", "1");
        actions.Add(act);

        Policy policy = new Policy(_type, _name, _id, conditions, actions);

        XmlWriterSettings settings = new XmlWriterSettings();
        // Encoding.Unicode is UTF-16 little-endian, so the XML declaration names utf-16.
        settings.Encoding = System.Text.Encoding.Unicode;

        // Disposing the writer at the end of the block flushes the output and closes the file.
        using (XmlWriter xmlWriter = XmlWriter.Create(path, settings))
        {
            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("Policies");

            xmlWriter.WriteStartElement("Policy");
                xmlWriter.WriteAttributeString("Type", policy.Type);
                xmlWriter.WriteAttributeString("Name", policy.Name);
                xmlWriter.WriteAttributeString("Id", policy.Id);
            
                xmlWriter.WriteStartElement("Conditions");
                // Only the first condition is emitted, as an empty element that carries a Value
                // attribute.
                xmlWriter.WriteStartElement(policy.Conditions[0]._name);
                    xmlWriter.WriteAttributeString("Value", policy.Conditions[0]._value);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();


                xmlWriter.WriteStartElement("Actions");
                xmlWriter.WriteStartElement(policy.Actions[0]._name);
                    xmlWriter.WriteAttributeString("Value", policy.Actions[0]._value);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

            // Closes Policy, then the next call closes Policies. They must end in this order to
            // keep the nesting well formed.
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndDocument();
        }
        
    }

    /// <summary>
    /// Same layout as the recall file, with one Archiving policy. Its condition value "new changed"
    /// is written as a single attribute string.
    /// </summary>
    public void GenerateXmlFileForArchivePolicy(string path)
    {
        string _type = "Archiving";
        string _name = "Archive";
        string _id = "1";

        List<condition> conditions = new List<condition>();
        condition cond = new condition("FileArchiveStatus", "new changed");
        conditions.Add(cond);
               
        List<action> actions = new List<action>();
        action act = new action("ArchiveFile", "");
        actions.Add(act);

        Policy policy = new Policy(_type, _name, _id, conditions, actions);

        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = System.Text.Encoding.Unicode;

        using (XmlWriter xmlWriter = XmlWriter.Create(path, settings))
        {
            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("Policies");
            
            xmlWriter.WriteStartElement("Policy");
                xmlWriter.WriteAttributeString("Type", policy.Type);
                xmlWriter.WriteAttributeString("Name", policy.Name);
                xmlWriter.WriteAttributeString("Id", policy.Id);
            
                xmlWriter.WriteStartElement("Conditions");
                xmlWriter.WriteStartElement(policy.Conditions[0]._name);
                    xmlWriter.WriteAttributeString("Value", policy.Conditions[0]._value);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();


                xmlWriter.WriteStartElement("Actions");
                // No Value attribute is written here, so ArchiveFile comes out as an empty element
                // and the action's "" value is never used.
                xmlWriter.WriteStartElement(policy.Actions[0]._name);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndDocument();
        }
    }

    /// <summary>
    /// Writes two sibling Policy elements under one root. Both have Type Archiving: Archive with Id
    /// 1 and Purge with Id 2.
    /// </summary>
    public void GenerateXmlFileForArchiveAndPurgePolicy(string path)
    {
        // For archiving
        string _type = "Archiving";
        string _name = "Archive";
        string _id = "1";

        List<condition> conditions = new List<condition>();
        condition cond = new condition("FileArchiveStatus", "new changed");
        conditions.Add(cond);
        
        List<action> actions = new List<action>();
        action act = new action("ArchiveFile", "");
        actions.Add(act);
        
        Policy policy = new Policy(_type, _name, _id, conditions, actions);

        // For Purging
        string _type_1 = "Archiving";
        string _name_1 = "Purge";
        string _id_1 = "2";

        List<condition> conditions_1 = new List<condition>();
        // The threshold stays a string ("4096") and is written verbatim as the Value attribute.
        condition cond_1 = new condition("FileSizeHigher", "4096");
        condition cond_2 = new condition("FileArchiveStatus", "archived");
        conditions_1.Add(cond_1);
        conditions_1.Add(cond_2);

        List<action> actions_1 = new List<action>();
        action act_1 = new action("PurgeFile", "");
        actions_1.Add(act_1);
        
        // The purge policy's conditions are written in list order, so FileSizeHigher precedes
        // FileArchiveStatus in the output.
        Policy policy_1 = new Policy(_type_1, _name_1, _id_1, conditions_1, actions_1);

        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = System.Text.Encoding.Unicode;

        using (XmlWriter xmlWriter = XmlWriter.Create(path, settings))
        {
            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("Policies");

            xmlWriter.WriteStartElement("Policy");
            xmlWriter.WriteAttributeString("Type", policy.Type);
            xmlWriter.WriteAttributeString("Name", policy.Name);
            xmlWriter.WriteAttributeString("Id", policy.Id);

            xmlWriter.WriteStartElement("Conditions");
            xmlWriter.WriteStartElement(policy.Conditions[0]._name);
                xmlWriter.WriteAttributeString("Value", policy.Conditions[0]._value);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();


            xmlWriter.WriteStartElement("Actions");
            xmlWriter.WriteStartElement(policy.Actions[0]._name);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            // Ending the first Policy here, before the second one starts, makes the two policies
            // siblings rather than nested.
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("Policy");
            xmlWriter.WriteAttributeString("Type", policy_1.Type);
            xmlWriter.WriteAttributeString("Name", policy_1.Name);
            xmlWriter.WriteAttributeString("Id", policy_1.Id);

            xmlWriter.WriteStartElement("Conditions");
            xmlWriter.WriteStartElement(policy_1.Conditions[0]._name);
            xmlWriter.WriteAttributeString("Value", policy_1.Conditions[0]._value);
            xmlWriter.WriteEndElement();
            // Index 1 relies on the two conditions added earlier in this method. Removing one
            // would make this read fail.
            xmlWriter.WriteStartElement(policy_1.Conditions[1]._name);
            xmlWriter.WriteAttributeString("Value", policy_1.Conditions[1]._value);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();


            xmlWriter.WriteStartElement("Actions");
            // Like the archive action, PurgeFile is written with no Value attribute.
            xmlWriter.WriteStartElement(policy_1.Actions[0]._name);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            // Closes the Policies root after both Policy elements.
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndDocument();
        }
    }
}
