/*
 * Loads a data table through a ZXMLElementParser, from the stored file name or from XML text, and
 * passes on when it finishes. Initialize or Initialize_Maxi stores the callback, then StartParse
 * builds a fresh element parser, hooks OnElementParseDone and starts it. That handler sets the
 * ready flag and calls back with this component. Row and field reads forward to the element
 * parser, and only GetCount checks readiness.
 */
using System.Text;
using UnityEngine;

public class ZXMLParser : MonoBehaviour
{
    public delegate void ParseDone(ZXMLParser parser);

    private ParseDone onParseDone;

    protected ZXMLElementParser _infoParser;
    protected bool _isReady;
    /// <summary>
    /// SetFilename clears and refills this builder, so GetFilename returns the last name set, or
    /// empty before any.
    /// </summary>
    private StringBuilder _strXmlFileName = new StringBuilder();
    public bool IsReady()
    {
        return _isReady;
    }
    public int GetCount()
    {
        int count = 0;
        // The count is 0 before any parse, while a new parse runs (StartParse resets _isReady) or
        // after an unsuccessful one.
        if (_isReady && _infoParser != null)
        {
            count = _infoParser.GetCount();
        }
        return count;
    }
    public string GetValueAt(int index, string strKey, string defaultValue = "")
    {
        return _infoParser.GetValueAt(index, strKey, defaultValue);
    }
    public int GetIntValueAt(int index, string strKey, int defaultValue = 0)
    {
        return _infoParser.GetIntValueAt(index, strKey, defaultValue);
    }
    public float GetFloatValueAt(int index, string strKey, float defaultValue = 0f)
    {
        return _infoParser.GetFloatValueAt(index, strKey, defaultValue);
    }
    public bool GetBoolValueAt(int index, string strKey, bool defaultValue = false)
    {
        return _infoParser.GetBoolValueAt(index, strKey, defaultValue);
    }
    public string GetFilename()
    {
        return _strXmlFileName.ToString();
    }
    public void SetFilename(string newFilename)
    {
        _strXmlFileName.Length = 0;
        _strXmlFileName.Append(newFilename);
    }
    public virtual void Initialize(string newFileName, ParseDone doneDelegate = null)
    {
        onParseDone = doneDelegate;
        // With an empty name the callback fires at once, with no parser created and _isReady left
        // as it was.
        if (string.IsNullOrEmpty(newFileName))
        {
            if (onParseDone != null)
            {
                onParseDone(this);
            }
            return;
        }
        SetFilename(newFileName);
        StartParse();
    }
    public virtual void Initialize_Maxi(string xml, ParseDone doneDelegate = null)
    {
        onParseDone = doneDelegate;
        StartParse(xml);
    }
    public void StartParse()
    {
        // This is reset first so IsReady reads false until OnElementParseDone runs for the new
        // parser.
        _isReady = false;
        string fileName = _strXmlFileName.ToString();
        if (string.IsNullOrEmpty(fileName))
        {
            if (onParseDone != null)
            {
                onParseDone(this);
            }
            return;
        }
        _infoParser = new ZXMLElementParser();
        _infoParser.onParseDone = OnElementParseDone;
        _infoParser.Initialize(_strXmlFileName.ToString(), null);
        _infoParser.StartParse();
    }
    public void StartParse(string xml)
    {
        _isReady = false;
        _infoParser = new ZXMLElementParser();
        _infoParser.onParseDone = OnElementParseDone;
        // The stored file name, possibly empty, is still passed on, but the content comes from the
        // xml argument.
        _infoParser.Initialize(_strXmlFileName.ToString(), null);
        _infoParser.StartParse(xml);
    }
    private void OnElementParseDone(ZXMLElementParser parser)
    {
        // The callback fires whether or not parsing succeeded, so callers should check IsReady.
        _isReady = parser.isParseDone;
        if (onParseDone != null)
        {
            onParseDone(this);
        }
    }
    /// <summary>
    /// Calls to PrintInfo are dropped from builds that do not define UNITY_EDITOR.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public void PrintInfo()
    {
        _infoParser.PrintInfo();
    }
}
