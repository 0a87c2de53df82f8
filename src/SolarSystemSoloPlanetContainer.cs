/*
 * Swaps the whole solar system view for one clicked body and back. ShowSoloPlanet hides the system
 * and instantiates a copy of the body under the touch container at the given local pose. It then
 * fills the info texts from a table keyed by the object's English name, sets the sun light and
 * plays the body's voice. ShowSolarSystem plays the system voice, shows the system again, hides
 * the extra UI and destroys the copy held in m_CurrentSoloPlanet, which holds only the latest one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SolarSystemSoloPlanetContainer : MonoBehaviour
{
    [SerializeField]
    private GameObject m_SolarSystemContainer;
    [SerializeField]
    private GameObject m_TouchPlanetContainer;
    [SerializeField]
    private GameObject m_Others;
    [SerializeField]
    private Light m_SunLight;

    public static SolarSystemSoloPlanetContainer Ins;

    GameObject m_CurrentSoloPlanet;

    /// <summary>
    /// Values are kept as strings, so ranges and superscript notation show as written, and units
    /// are added at display time. The Sun's placeholder entries fill the three texts that
    /// ShowSoloPlanet hides for it.
    /// </summary>
    Dictionary<string, planetInfo> planetsInfoDic = new Dictionary<string, planetInfo>() 
    {
        {
            "Sun",new planetInfo("太阳","6.95×10⁵","null","26-37","null","null","自西向东")
        },
        {
            "Mercury",new planetInfo("水星","2439.70","57.90","58.79","0.24","0","自西向东")
        },
        {
            "Venus",new planetInfo("金星","6051.80","108.20","243.69","0.62","0","自东向西")
        },
        {
            "Earth",new planetInfo("地球","6378.14","149.60","1.00","1.00","1","自西向东")
        },
        {
            "Mars",new planetInfo("火星","3396.20","227.90","1.03","1.88","2","自西向东")
        },
        {
            "Jupiter",new planetInfo("木星","71492.00","778.57","0.42","11.86","79","自西向东")
        },
        {
            "Saturn",new planetInfo("土星","60268.00","1433.53","0.45","29.46","62","自西向东")
        },
        {
            "Uranus",new planetInfo("天王星","25559.00","2872.46","0.72","84.01","27","自东向西")
        },
        {
            "Neptune",new planetInfo("海王星","24764.00","4495.06","0.67","164.79","14","自西向东")
        },
        {
            "Halley",new planetInfo("哈雷彗星","5.50","2667.93","2.20","76.00","0","自东向西")
        },
    };

    /// <summary>
    /// Serializable so the seven Text references are set in the Inspector; each must be assigned,
    /// since ShowSoloPlanet writes all of them.
    /// </summary>
    [System.Serializable]
    public struct PlanetsText
    {
        public Text NameText;
        public Text DiameterText;
        public Text SunDisText;
        public Text RotationText;
        public Text RevolutionText;
        public Text StatelliteCountText;
        public Text OtherText;
    }
    public PlanetsText Pt;
    private void Awake()
    {
        Ins = this;    
    }
    public void ShowSoloPlanet(GameObject planet,string planetName,Vector3 pos,Vector3 rot,Vector3 scale,float light=2)
    {
        // The view switches and the copy is created before the table lookup, so an unknown name
        // throws KeyNotFoundException with the system already hidden.
        m_SolarSystemContainer.gameObject.SetActive(false);

        GameObject p= Instantiate(planet, m_TouchPlanetContainer.transform);

        p.transform.localPosition = pos;
        p.transform.localEulerAngles = rot;
        p.transform.localScale = scale;
        m_CurrentSoloPlanet = p;

        m_Others.SetActive(true);
        bool isShow =true;
        // Any name containing Sun gets this treatment. Its first child Light is set to intensity
        // 180 and moved to local z 0.5, and the distance, revolution and satellite-count texts are
        // hidden.
        if (planetName.Contains("Sun"))
        {
            isShow = false;
            p.GetComponentInChildren<Light>().intensity = 180;
            p.GetComponentInChildren<Light>().transform.localPosition = new Vector3(0, 0,0.5f);
        }
        Pt.SunDisText.enabled = isShow;
        Pt.RevolutionText.enabled = isShow;
        Pt.StatelliteCountText.enabled = isShow;

        // Every field but the name and the last one gets a unit suffix. For Earth, the diameter
        // text becomes 6378.14 followed by its unit.
        Pt.NameText.text = planetsInfoDic[planetName].Name.ToString();
        Pt.DiameterText.text = planetsInfoDic[planetName].Diameter.ToString()+" 千米";
        Pt.SunDisText.text = planetsInfoDic[planetName].SunDis.ToString()+" ×10⁶千米";
        Pt.RotationText.text = planetsInfoDic[planetName].Rotation.ToString()+" 天";
        Pt.RevolutionText.text = planetsInfoDic[planetName].Revolution.ToString()+" 年";
        Pt.StatelliteCountText.text = planetsInfoDic[planetName].StatelliteCount.ToString()+" 个";
        Pt.OtherText.text = planetsInfoDic[planetName].Other.ToString();

        // Sets the shared scene light to the value passed from the clicked object, 2 by default.
        m_SunLight.intensity = light;

        string planetVoice = "";
        // Every dictionary key has a case here, and an unknown name would already have thrown at
        // the lookup, so planetVoice is never left empty when it reaches PlayVoice.
        switch (planetName)
        {
            case "Sun":
                planetVoice = "太阳";
                break;
            case "Mercury":
                planetVoice = "水星";
                break;
            case "Venus":
                planetVoice = "金星";
                break;
            case "Earth":
                planetVoice = "地球";
                break;
            case "Mars":
                planetVoice = "火星";
                break;
            case "Jupiter":
                planetVoice = "木星";
                break;
            case "Saturn":
                planetVoice = "土星";
                break;
            case "Uranus":
                planetVoice = "天王星";
                break;
            case "Neptune":
                planetVoice = "海王星";
                break;
            case "Halley":
                planetVoice = "彗星";
                break;

        }
        AssetVoiceManager.Ins.PlayVoice(planetVoice);
    }
    public void ShowSolarSystem()
    {
        AssetVoiceManager.Ins.PlayVoice("太阳系");
        m_SolarSystemContainer.gameObject.SetActive(true);
        m_Others.SetActive(false) ;
        Destroy(m_CurrentSoloPlanet);
    }

    /// <summary>
    /// Plain holder for one table row; the constructor takes the values in display order.
    /// </summary>
    internal class planetInfo
    {
        public string Name;
        public string Diameter;
        public string SunDis;
        public string Rotation;
        public string Revolution;
        public string StatelliteCount;
        public string Other;
        public planetInfo(string name, string diameter, string sunDis, string rotation, string revolution, string statelliteCount, string other)
        {
            Name = name;
            Diameter = diameter;
            SunDis = sunDis;
            Rotation = rotation;
            Revolution = revolution;
            StatelliteCount = statelliteCount;
            Other = other;
        }
    }
}
