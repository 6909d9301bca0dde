using System;
using System.Xml;

namespace Ixberel.IO.Configuration
{
  /// <summary>
  /// One section of a configuration file, e.g. "/CONFIG/VERIFIER/TRANSWIN32". The indexer reads
  /// the section's children; KeyNode is the node that EditAttribute and DeleteAttribute work on,
  /// the section itself until a caller points it elsewhere.
  /// </summary>
  public class Setting : IDisposable
  {
    private SettingFile _owner;
    private String _xpath;
    private XmlNode _keyNode;

    public Setting(String filename, String xpath)
    {
      _owner = new SettingFile(filename, xpath);
      _xpath = xpath;
      _keyNode = Root;
    }

    public SettingFile Owner
    {
      get
      {
        return _owner;
      }
    }

    public XmlDocument Document
    {
      get
      {
        return _owner.Document;
      }
    }

    public String Filename
    {
      get
      {
        return _owner.Filename;
      }
    }

    /// <summary>
    /// The section's node in the current document.
    /// </summary>
    public XmlNode Root
    {
      get
      {
        if (String.IsNullOrEmpty(_xpath))
        {
          return Document.DocumentElement;
        }
        return Document.SelectSingleNode(_xpath);
      }
    }

    public XmlNode KeyNode
    {
      get
      {
        return _keyNode;
      }
      set
      {
        _keyNode = value;
      }
    }

    public XmlElement this[String name]
    {
      get
      {
        return Root[name];
      }
    }

    public XmlAttribute EditAttribute(String name, String value)
    {
      return SettingFile.EditAttribute(Document, _keyNode, name, value);
    }

    public bool DeleteAttribute(String name)
    {
      return SettingFile.DeleteAttribute(_keyNode, name);
    }

    /// <summary>
    /// Saves the file when its document was changed.
    /// </summary>
    public void Dispose()
    {
      _owner.Dispose();
    }
  }
}
