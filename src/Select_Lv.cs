/*
 * Unlocks level buttons on the select screen from the saved idlv progress, and pages between two
 * panels of level buttons.
 */
using UnityEngine;

public class Select_Lv : MonoBehaviour
{   public static Select_Lv Instance;
    [SerializeField]
    public GameObject khoa2,khoa3,khoa4,khoa5, khoa6,khoa7,khoa8,khoa9,khoa10;
    public GameObject khoa11,khoa12,khoa13,khoa14, khoa15,khoa16,khoa17,khoa18,khoa19,khoa20;
    public GameObject panel_select10, panel_selcet20, btnleft, btnright;
    void Awake()
    {
        Instance=this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Hides each lock whose level number is at or below idlv. For example, idlv 5 hides khoa2
        // to khoa5, and an unset key reads as 0, so nothing is hidden.
        if(PlayerPrefs.GetInt("idlv") >=2)
        {
            khoa2.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=3)
        {
            khoa3.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=4)
        {
            khoa4.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=5)
        {
            khoa5.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=6)
        {
            khoa6.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=7)
        {
            khoa7.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=8)
        {
            khoa8.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=9)
        {
            khoa9.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=10)
        {
            khoa10.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=11)
        {
            khoa11.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=12)
        {
            khoa12.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=13)
        {
            khoa13.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=14)
        {
            khoa14.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=15)
        {
            khoa15.SetActive(false);
        }
         if(PlayerPrefs.GetInt("idlv") >=16)
        {
            khoa16.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=17)
        {
            khoa17.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=18)
        {
            khoa18.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=19)
        {
            khoa19.SetActive(false);
        }
        if(PlayerPrefs.GetInt("idlv") >=20)
        {
            khoa20.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }
    /// <summary>
    /// Shows the second panel and swaps the arrows so that only the left arrow is visible.
    /// </summary>
    public void click_right()
    {
        panel_select10.SetActive(false);
        panel_selcet20.SetActive(true);
        btnright.SetActive(false);
        btnleft.SetActive(true);
    }
    /// <summary>
    /// Reverses click_right: it shows the first panel again and leaves only the right arrow
    /// visible.
    /// </summary>
    public void click_left()
    {
        panel_select10.SetActive(true);
        panel_selcet20.SetActive(false);
        btnright.SetActive(true);
        btnleft.SetActive(false);
    }
}
