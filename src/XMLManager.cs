/*
 * Fetches two XML ad feeds, picks this app's entry or a "common" fallback from each, and downloads
 * a menu ad image into a sprite along with link strings. LoadXML stores the screen size and feed
 * URL, then starts one coroutine for each feed. The GameData feed, when enabled and holding a
 * non-empty ImgLink, sets IsShowNewMenuAd, which makes the games feed skip its own image. Each
 * path raises one or more of three Loading flags when it ends, on success or failure, and Update
 * turns on LoadingFinished once all three are set.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class XMLManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance; LoadMenuAdNew writes the sprite through it.
    /// </summary>
    public static XMLManager instance;
    [HideInInspector]
    public Sprite menuAdImg;
    [HideInInspector]
    public string OneSignalAppID;
    [HideInInspector]
    public string GoogleProjectID;

    [HideInInspector]
    public string MenuAdImgLink;
    [HideInInspector]
    public string MenuAdLinkTo;
    public string MgLink;
    public string ExitLink;
    [HideInInspector]
    public string MenuAdsPath = "https://menuads.example/MenuAdsNew.xml";
    /// <summary>
    /// Set only by the GameData feed, and read by the games feed both before and after its image
    /// download.
    /// </summary>
    bool IsShowNewMenuAd = false;

    public bool LoadingFinished;
    [HideInInspector]
    public bool LoadingMenuAd1;
    [HideInInspector]
    public bool LoadingMenuAd2;
    [HideInInspector]
    public bool LoadingExit;
    XmlNode MainMenuAdNode;
    int ScreenWidth;
    int ScreenHeight;
    [HideInInspector]
    public string MenuAdURL;

    XmlNode MenuAdNode;

    public void Awake()
    {
        instance = this;
        LoadingFinished = false;
    }

    void Update()
    {
        // All three flags must be true; after that LoadingFinished stays true, since nothing in
        // this class clears it.
        if (LoadingMenuAd1 && LoadingMenuAd2 && LoadingExit && !LoadingFinished)
        {
            LoadingFinished = true;
        }
    }

    public void LoadXML(string URL, int width, int height)
    {
        Debug.LogWarning("------------- LoadXML URL=" + URL);
        // Compared later in loadNewMenuAd: width below height counts as portrait.
        ScreenWidth = width;
        ScreenHeight = height;
        MenuAdURL = URL;
        StartCoroutine(LoadMenuAdXMLNew());
        // Both coroutines run at once and share IsShowNewMenuAd, MenuAdImgLink and MenuAdLinkTo.
        StartCoroutine(LoadMenuAdXML());
    }
    IEnumerator LoadMenuAdXMLNew()
    {
        var xmlData = new WWW(MenuAdsPath);
        yield return xmlData;
        if (xmlData.error != null)
        {
            LoadingMenuAd2 = true;
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlData.text);
            }
            catch (Exception exc)
            {
            }
            finally
            {
                // A feed that does not parse leaves no node; its flag is set as for a failed download.
                MenuAdNode = xmlDoc.SelectSingleNode("GameData");
                if (MenuAdNode != null)
                    ReadAllCommonXmlDataNew();
                else
                    LoadingMenuAd2 = true;
            }
        }
    }

    private void ReadAllCommonXmlDataNew()
    {
        XmlNode node = MenuAdNode.SelectSingleNode("Ads");
        string IsOn = node.Attributes.GetNamedItem("IsOn").Value;
        // Any value other than 1 switches this feed off. A missing Ads node or IsOn attribute, or
        // a non-numeric IsOn, throws here instead.
        if (int.Parse(IsOn) == 1)
        {
        }
        else
        {
            LoadingMenuAd2 = true;
            return;
        }

        // A child element named after the application identifier overrides the shared "common"
        // entry.
        XmlNode publicNode = MenuAdNode.SelectSingleNode(Application.identifier);

        if (publicNode == null)
        {
            Debug.LogError("loading common ads");
            publicNode = MenuAdNode.SelectSingleNode("common");
        }
        if (publicNode != null)
        {
            loadNewMenuAd(publicNode);
        }
        else
        {
            LoadingMenuAd2 = true;
        }
    }
    private void loadNewMenuAd(XmlNode menuAdsNode)
    {
        if (menuAdsNode.Attributes.GetNamedItem("ImgLink").Value != string.Empty)
        {
            IsShowNewMenuAd = true;
            // For example, at 1080 by 1920 with an ImgLinkP attribute present, the portrait image
            // is used. At 1920 by 1080, ImgLink is used.
            if (ScreenWidth < ScreenHeight && menuAdsNode.Attributes.GetNamedItem("ImgLinkP") != null)
            {
                MenuAdImgLink = menuAdsNode.Attributes.GetNamedItem("ImgLinkP").Value;
            }
            else
            {
                MenuAdImgLink = menuAdsNode.Attributes.GetNamedItem("ImgLink").Value;
            }
            // Linkto holds only a package id, so the store address is built here.
            MenuAdLinkTo = "market://details?id=" + menuAdsNode.Attributes.GetNamedItem("Linkto").Value;
        }
        if (MenuAdImgLink != string.Empty)
        {
            StartCoroutine(LoadMenuAdNew());
        }
    }
    IEnumerator LoadMenuAdNew()
    {
        var menuAdView = new WWW(MenuAdImgLink);
        yield return menuAdView;
        if (string.IsNullOrEmpty(menuAdView.error))
        {
            var texture = menuAdView.texture;
            // A pivot of (0,0) puts the sprite's origin at its bottom-left corner.
            instance.menuAdImg = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            LoadingMenuAd2 = true;
        }
        else
        {
            LoadingMenuAd2 = true;
        }
    }
    IEnumerator LoadMenuAdXML()
    {
        // The one-second delay gives the GameData coroutine a head start before IsShowNewMenuAd is
        // read below. It does not wait for that coroutine to finish.
        yield return new WaitForSeconds(1);
        var xmlData = new WWW(MenuAdURL);
        yield return xmlData;
        if (xmlData.error != null)
        {
            LoadingMenuAd1 = true;
            LoadingExit = true;
        }
        else
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlData.text);
            }
            catch (Exception exc)
            {
            }
            finally
            {
                MainMenuAdNode = xmlDoc.SelectSingleNode("games");
                if (MainMenuAdNode != null)
                    ReadMenuAdXmlData();
                else
                {
                    LoadingMenuAd1 = true;
                    LoadingExit = true;
                }
            }
        }
    }

    void ReadMenuAdXmlData()
    {
        XmlNode adsNode = null;

        adsNode = MainMenuAdNode.SelectSingleNode(Application.identifier);
        if (adsNode == null)
        {
            adsNode = MainMenuAdNode.SelectSingleNode("common");
        }
        else
        {
            // OneSignal settings are read only from the app's own entry, never from "common".
            if (adsNode.Attributes.GetNamedItem("onesignal") != null)
            {
                string os = adsNode.Attributes.GetNamedItem("onesignal").Value;
                // An attribute such as "abc_123" yields OneSignalAppID "abc" and GoogleProjectID
                // "123". Without an underscore, strs[1] throws.
                var strs = os.Split('_');
                OneSignalAppID = strs[0];
                GoogleProjectID = strs[1];
            }
        }
        // When the GameData ad is being shown, its image and link are kept and mimg/linkto are not
        // read.
        if (!IsShowNewMenuAd)
        {
            MenuAdImgLink = adsNode.Attributes.GetNamedItem("mimg").Value;
            MenuAdLinkTo = adsNode.Attributes.GetNamedItem("linkto").Value;
        }
        else
        {
            LoadingMenuAd1 = true;
        }
        // MgLink and exitLink are read whichever ad is shown, so LoadingExit is set only after
        // they are stored.
        MgLink = adsNode.Attributes.GetNamedItem("MgLink").Value;
        ExitLink = adsNode.Attributes.GetNamedItem("exitLink").Value;
        LoadingExit = true;

        if (MenuAdImgLink != string.Empty && !IsShowNewMenuAd)
        {
            StartCoroutine(LoadMenuAd());
        }
        else
        {
            LoadingMenuAd1 = true;
        }
    }
    IEnumerator LoadMenuAd()
    {
        var menuAdView = new WWW(MenuAdImgLink);
        yield return menuAdView;
        // IsShowNewMenuAd is checked again because the GameData feed may have chosen its ad while
        // this download ran. In that case the sprite is left unchanged.
        if (string.IsNullOrEmpty(menuAdView.error) && !IsShowNewMenuAd)
        {
            var texture = menuAdView.texture;
            menuAdImg = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            LoadingMenuAd1 = true;
        }
        else
        {
            LoadingMenuAd1 = true;
        }
    }

}
