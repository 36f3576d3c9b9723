/*
 * Builds a name-to-text table from an XML string asset and deserializes per-level wave files with
 * XmlSerializer. The constructor loads a first language, SetLanguage can rebuild the table later,
 * and getString reads whichever table was built last.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

public class ResParser
{
    private Hashtable _stringResources;

    public ResParser(string path)
    {
        SetLanguage(path);
    }
    public void SetLanguage(string path)
    {
        // Resources.Load takes a path relative to a Resources folder, without an extension. If the
        // asset is missing, the method returns before the table is replaced, so earlier strings
        // stay in use.
        TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
        if(asset == null) {
            return;
        }
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(asset.text); 
        // The table is replaced before the resource element is checked, so a file without that
        // element leaves an empty table.
        _stringResources = new Hashtable();
        XmlElement root = doc.DocumentElement["resource"];
        if (root != null)
        {
            IEnumerator enumerator = root.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlElement elem = (XmlElement)enumerator.Current;
                // For example, a child with name="ok" and text OK maps "ok" to "OK". Hashtable.Add
                // throws on a repeated name.
                _stringResources.Add(elem.GetAttribute("name"), elem.InnerText);
            }
        }
        else
        {
            Debug.LogError("CustomLog: No string resource found");
        }
    }

    public string getString(string name)
    {
        if (!_stringResources.ContainsKey(name))
        {
            Debug.LogError("The specified string does not exist: " + name);
            return string.Empty;
        }
        return (string)_stringResources[name];
    }
    public XmlLevel GetWavesForLevel(int levelId)
    {
        // For example, level 3 loads levels/level_3.
        string path = "levels/level_" + levelId;
        TextAsset xmlWavesFile = (TextAsset)Resources.Load(path, typeof(TextAsset)); 
        if(xmlWavesFile == null)
        {
            Debug.Log("--ERROR---textAsset NULL for waves parser------");
            return null;
        }
        var serializer = new XmlSerializer(typeof(XmlLevel));
        XmlLevel result;
        using (var reader = new StringReader(xmlWavesFile.text))
        {
            result = serializer.Deserialize(reader) as XmlLevel;
        }
        if(result == null)
        {
            Debug.Log("--ERROR---xmlLevel NULL in --- waves parser------");
        }
        // Callers get null both for a missing file and for a result that is not an XmlLevel.
        return result;
    }
}

[System.Serializable]
public class XmlHerd
{
    public string type;
    public string armor;
    public int road;
    public float interval;
    public int count;
    public float delay;
}
