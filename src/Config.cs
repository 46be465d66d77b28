/*
 * Loads game settings from Config.xml in the persistent data folder, seeding the file from the
 * bundled "Config" resource on first run, and parses it into m_XMLParser. LoadFromOnline downloads
 * a replacement from m_Url and writes it over the local file only after it parses as XML. It then
 * reparses the file and raises OnConfigUpdated. The getters scan the parsed records for one whose
 * "name" equals the lowercased query and read the requested attribute from it.
 */
using UnityEngine;
using System.Collections;

public class Config : MonoBehaviour {
    public static Config Instance = null;

    public delegate void ConfigUpdated();

    public static event ConfigUpdated OnConfigUpdated = null;

    public ZXMLParser m_XMLParser;

    private bool m_LoadingFromOnline = false;

    public string m_Url = string.Empty;

    void Awake() {
        // The first instance keeps Instance; later ones still load the file into their own parser.
        if (Instance == null) {
            Instance = this;
        }

        CopyDefaultConfigIfMissing();

        InitConfigFile();
    }

    public void CopyDefaultConfigIfMissing() {
        string path     = Application.persistentDataPath + "/Config.xml";
		
		if(System.IO.File.Exists(path) == false) {
			TextAsset defaultConfigFile  = (TextAsset)Resources.Load("Config", typeof(TextAsset));
			
			System.IO.File.WriteAllText(path, defaultConfigFile.text);
		}
    }

    public void LoadFromOnline() {
        if (m_LoadingFromOnline) {
            return;
        }

        m_LoadingFromOnline = true;

        // Started by name, so StopCoroutine("LoadOnline") can cancel it. m_LoadingFromOnline keeps
        // a second request from starting while one runs.
        StartCoroutine("LoadOnline");
    }

    private IEnumerator LoadOnline() {
        WWW loader = new WWW(m_Url);

        yield return loader;

        // An empty response leaves the local file and the parser as they are.
        if (loader.text.Length > 0) {
            string filePath = Application.persistentDataPath;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the download is
            // checked.
            xmlDoc.XmlResolver = null;
            try {
                xmlDoc.LoadXml(loader.text);
            } catch {
                // The flag is cleared before rethrowing because the exception ends the coroutine
                // and the last line would not run. The local file stays unchanged.
                m_LoadingFromOnline = false;
                throw;
            }

            System.IO.File.WriteAllText(filePath + "/Config.xml", loader.text);

            InitConfigFile();

            if (OnConfigUpdated != null) {
                OnConfigUpdated();
            }
        }

        m_LoadingFromOnline = false;
    }

    void OnDestroy() {
        Instance = null;
    }

    public string getConfigXML() {
        string filePath = Application.persistentDataPath;
        return System.IO.File.ReadAllText(filePath + "/Config.xml");
    }

    private void InitConfigFile() {
        string xmlText = getConfigXML();
        m_XMLParser.Initialize_Maxi(xmlText, null);
    }

    public string GetValue(string name, string parameter) { 
        int count = m_XMLParser.GetCount();

        // Only the query is lowercased, and it is compared with case-sensitive Equals, so record
        // names must be lowercase in the XML. The first match wins and no match returns
        // string.Empty. The getters below work the same way but return 0, 0f or false when nothing
        // matches.
        name = name.ToLower();

        for (int i = 0; i < count; ++i) {
            if (m_XMLParser.GetValueAt(i, "name", string.Empty).Equals(name)) {
                return m_XMLParser.GetValueAt(i, parameter, string.Empty);
            }
        }

        return string.Empty;
    }

    public int GetIntValue(string name, string parameter) { 
        int count = m_XMLParser.GetCount();

        name = name.ToLower();

        for (int i = 0; i < count; ++i) {
            if (m_XMLParser.GetValueAt(i, "name", string.Empty).Equals(name)) {
                return m_XMLParser.GetIntValueAt(i, parameter, 0);
            }
        }

        return 0;
    }

    public float GetFloatValue(string name, string parameter) { 
        int count = m_XMLParser.GetCount();

        name = name.ToLower();

        for (int i = 0; i < count; ++i) {
            if (m_XMLParser.GetValueAt(i, "name", string.Empty).Equals(name)) {
                return m_XMLParser.GetFloatValueAt(i, parameter, 0f);
            }
        }

        return 0f;
    }

    public bool GetBoolValue(string name, string parameter) { 
        int count = m_XMLParser.GetCount();

        name = name.ToLower();

        for (int i = 0; i < count; ++i) {
            if (m_XMLParser.GetValueAt(i, "name", string.Empty).Equals(name)) {
                return m_XMLParser.GetBoolValueAt(i, parameter, false);
            }
        }

        return false;
    }
}
