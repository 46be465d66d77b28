/*
 * Turns XML text into a list of string tables, one for each record element, keyed by attribute
 * name. Initialize sets the Resources path and can set the record element name. StartParse then
 * loads that text asset or takes raw XML, and ParserElement appends each record and raises
 * onParseDone. The callback also fires when loading fails, and then isParseDone is not set, so
 * listeners should check it. Records build up across parses because the list is never cleared, and
 * the Get*ValueAt methods read them by index, falling back to a default the caller gives.
 */
using System.Xml;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ZXMLElementParser {

    public delegate void OnParseDone(ZXMLElementParser parser);
    public OnParseDone onParseDone = null;

    protected string _strFilename = null;
    public string strFilename
    {
        get { return _strFilename; }
        set { _strFilename = value; }
    }

    /// <summary>
    /// Record tag name; records are looked for as children of a root named this plus "_list".
    /// </summary>
    private string _strElement = "element";
    public string strElement
    {
        get { return _strElement; }
        set { _strElement = value; }
    }

    private List<Dictionary<string, string>> element_list = new List<Dictionary<string, string>>();
    public bool isParseDone;

    public void Initialize(string newfilename, string newElementName = null)
    {
        if (string.IsNullOrEmpty(newfilename))
        {
            return;
        }

        // Resources.Load takes a path without an extension, so "Data/Config.xml" becomes
        // "Data/Config".
        var remExt = new StringBuilder(Path.GetExtension(newfilename));
        if (!string.IsNullOrEmpty(remExt.ToString()))
        {
            newfilename = newfilename.Remove(newfilename.LastIndexOf(remExt.ToString()));
        }
        
        strFilename = newfilename;
        
        if (!string.IsNullOrEmpty(newElementName))
        {
            strElement = newElementName;
        }
    }

	public void StartParse()
    {
        if (string.IsNullOrEmpty(strFilename))
        {
            Debug.LogError("Should init file name");
            if (onParseDone != null) onParseDone(this);
            return;
        }

        XmlDocument xmlDoc = new XmlDocument();
        // With the resolver cleared, the document does not fetch external DTDs or entities it
        // refers to.
        xmlDoc.XmlResolver = null;

        // Resources.Load returns null for a missing asset, and reading .text then throws inside
        // the try, so a missing file takes the same logged failure path as malformed XML.
        TextAsset _textAsset = (TextAsset)Resources.Load(strFilename, typeof(TextAsset));
        try
        {
            xmlDoc.Load(new StringReader(_textAsset.text));
        }
        catch
        {
            Debug.LogError("xmlDoc Load Failed: " + strFilename);
            if (onParseDone != null) onParseDone(this);
            return;
        }

        ParserElement(ref xmlDoc);
    }

    public void StartParse(string xml)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        try
        {
            xmlDoc.Load(new StringReader(xml));
        }
        catch
        {
            // Unlike the resource overload, this one logs nothing for a malformed string; only the
            // callback reports it.
            if (onParseDone != null) onParseDone(this);
            return;
        }

        ParserElement(ref xmlDoc);
    }

    protected void ParserElement(ref XmlDocument xmlDoc)
    {
        // For strElement "tile" the XPath is "tile_list/tile", which matches tile children of a
        // tile_list root.
        string strPath = _strElement + "_list/" + _strElement;
        XmlNodeList nodeList = xmlDoc.SelectNodes(strPath);
        
        for (int a = 0; a < nodeList.Count; ++a)
        {
            XmlNode node = nodeList[a];
            if (node.Name == _strElement)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (XmlAttribute att in node.Attributes)
                {
                    // Only attributes are stored; child elements and text inside a record are
                    // ignored.
                    dic[att.Name] = att.Value;
                }
                element_list.Add(dic);
            }
        }

        isParseDone = true;
        if (onParseDone != null) onParseDone(this);
    }

    public int GetCount()
    {
        return element_list.Count;
    }

    public Dictionary<string, string> GetObjectAt(int index)
    {
        Dictionary<string, string> dic = null;
        if (index >= 0 && index < element_list.Count)
        {
            // Returns the stored table itself, so a caller's edits change later lookups; an index
            // out of range gives null.
            dic = element_list[index];
        }
        return dic;
    }

    public string GetValueAt(int index, string strKey, string defaultValue = "")
    {
        string strValue = defaultValue;
        Dictionary<string, string> dic = GetObjectAt(index);
        if (dic != null && dic.ContainsKey(strKey))
        {
            strValue = dic[strKey];
        }
        return strValue;
    }

    public float GetFloatValueAt(int index, string strKey, float defaultValue = 0f)
    {
        float value = defaultValue;
        // string.Empty is passed so that a missing key or index fails TryParse and falls back to
        // defaultValue.
        string strValue = GetValueAt(index, strKey, string.Empty).Trim();
        if (!float.TryParse(strValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
        {
            value = defaultValue;
        }
        return value;
    }

    public int GetIntValueAt(int index, string strKey, int defaultValue = 0)
    {
        int value = defaultValue;
        string strValue = GetValueAt(index, strKey, string.Empty).Trim();
        if (!int.TryParse(strValue, out value))
        {
            value = defaultValue;
        }
        return value;
    }

    public bool GetBoolValueAt(int index, string strKey, bool defaultValue = false)
    {
        bool value = defaultValue;
        string strValue = GetValueAt(index, strKey, string.Empty).Trim().ToLower();
        // Only these spellings give true, and only "false" or "f" give false; anything else, "0"
        // included, returns defaultValue.
        if (strValue == "1" || strValue == "1f" || strValue == "1.0" || strValue == "1.0f" || strValue == "true" || strValue == "t")
        {
            value = true;
        }
        else if (strValue == "false" || strValue == "f")
        {
            value = false;
        }
        return value;
    }

    public void PrintInfo()
    {
    }

}
