/*
 * XML-serializable level layout: a wavesCollection root holds waves, each wave holds herd
 * elements, and the conversion methods turn them into WaveSpawnController and Herd objects in
 * document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


[Serializable]
[XmlRoot("wavesCollection")]
public class XmlLevel
{
    [XmlArray("waves"),XmlArrayItem("wave")]
    public List<XmlWave> wavesList;

    public WaveSpawnController[] ToWaveSpawnres(){
        var waves = new List<WaveSpawnController>();
        foreach (var xmlWave in wavesList) {
            waves.Add(new WaveSpawnController(xmlWave.ToHerds()));
        }
        return waves.ToArray();
    }
    
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create the object while
    /// reading.
    /// </summary>
    public XmlLevel()
    {
    }
}

[Serializable]
public class XmlWave
{
    [XmlElement("herd")]
    public List<XmlHerd> herdsList;
    
    public XmlWave()
    {}

    public Herd[] ToHerds(){
        var herds = new List<Herd>();
        foreach (var xmlHerd in herdsList) {
            herds.Add(new Herd(xmlHerd));   
        }
        return herds.ToArray();
    }
}
