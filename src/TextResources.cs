/*
 * Holds a fixed pool of 32 localized text entries, each pairing a title, a description, a color
 * and an HendlAnims value, and hands out one at random. Awake fills the pool by resolving keys
 * through Language.Get, so GetRandomEntry only works after Awake. Since this class is not a
 * MonoBehaviour, Unity does not call Awake itself, and the owner must call it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextResources
{
    /// <summary>
    /// Only AddEntry fills this list, and calling Awake again appends another 32 entries rather
    /// than replacing them.
    /// </summary>
    private List<Entry> _entries = new List<Entry>();
    public Entry GetRandomEntry()
    {
        // Random.Range with int arguments excludes the upper bound, so the index is 0..Count-1. With
        // no entries this is 0 and the indexer throws, so Awake must have run first.
        return _entries[Random.Range(0, _entries.Count)];
    }
    /// <summary>
    /// Each of the 16 titles is added twice, once with DESCRIPTION1 and once with DESCRIPTION2, so
    /// a random pick lands on any given title with probability 2/32 = 1/16. Texts are looked up
    /// during this call, so the entries keep whatever language is active at that moment.
    /// </summary>
    public void Awake()
    {
        AddEntry(Language.Get("VIGILANCE.TITLE"), darkRed, HendlAnims.AUFMERKSAM, Language.Get("VIGILANCE.DESCRIPTION1"));
        AddEntry(Language.Get("ECSTASY.TITLE"), purple, HendlAnims.EKSTASE, Language.Get("ECSTASY.DESCRIPTION1"));
        AddEntry(Language.Get("ADMIRATION.TITLE"), green, HendlAnims.BEWUNDERUNG, Language.Get("ADMIRATION.DESCRIPTION1"));
        AddEntry(Language.Get("TERROR.TITLE"), gray, HendlAnims.ERSCHUETTERT, Language.Get("TERROR.DESCRIPTION1"));
        AddEntry(Language.Get("AMAZEMENT.TITLE"), green, HendlAnims.STAUNEN, Language.Get("AMAZEMENT.DESCRIPTION1"));
        AddEntry(Language.Get("GRIEF.TITLE"), gray, HendlAnims.TRAUER, Language.Get("GRIEF.DESCRIPTION1"));
        AddEntry(Language.Get("LOATHING.TITLE"), red, HendlAnims.ABSCHEU, Language.Get("LOATHING.DESCRIPTION1"));
        AddEntry(Language.Get("RAGE.TITLE"), red, HendlAnims.WUT, Language.Get("RAGE.DESCRIPTION1"));

        // This second block of titles reuses the animation values of the first block in the same
        // order, for example ANTICIPATION shares AUFMERKSAM with VIGILANCE.
        AddEntry(Language.Get("ANTICIPATION.TITLE"), blue, HendlAnims.AUFMERKSAM, Language.Get("ANTICIPATION.DESCRIPTION1"));
        AddEntry(Language.Get("JOY.TITLE"), purple, HendlAnims.EKSTASE, Language.Get("JOY.DESCRIPTION1"));
        AddEntry(Language.Get("TRUST.TITLE"), green, HendlAnims.BEWUNDERUNG, Language.Get("TRUST.DESCRIPTION1"));
        AddEntry(Language.Get("FEAR.TITLE"), darkRed, HendlAnims.ERSCHUETTERT, Language.Get("FEAR.DESCRIPTION1"));
        AddEntry(Language.Get("SURPRISE.TITLE"), cyan, HendlAnims.STAUNEN, Language.Get("SURPRISE.DESCRIPTION1"));
        AddEntry(Language.Get("SADNESS.TITLE"), black, HendlAnims.TRAUER, Language.Get("SADNESS.DESCRIPTION1"));
        AddEntry(Language.Get("DISGUST.TITLE"), darkRed, HendlAnims.ABSCHEU, Language.Get("DISGUST.DESCRIPTION1"));
        AddEntry(Language.Get("ANGER.TITLE"), red, HendlAnims.WUT, Language.Get("ANGER.DESCRIPTION1"));

        // Same titles, colors and animations as above; only the description key changes.
        AddEntry(Language.Get("VIGILANCE.TITLE"), darkRed, HendlAnims.AUFMERKSAM, Language.Get("VIGILANCE.DESCRIPTION2"));
        AddEntry(Language.Get("ECSTASY.TITLE"), purple, HendlAnims.EKSTASE, Language.Get("ECSTASY.DESCRIPTION2"));
        AddEntry(Language.Get("ADMIRATION.TITLE"), green, HendlAnims.BEWUNDERUNG, Language.Get("ADMIRATION.DESCRIPTION2"));
        AddEntry(Language.Get("TERROR.TITLE"), gray, HendlAnims.ERSCHUETTERT, Language.Get("TERROR.DESCRIPTION2"));
        AddEntry(Language.Get("AMAZEMENT.TITLE"), green, HendlAnims.STAUNEN, Language.Get("AMAZEMENT.DESCRIPTION2"));
        AddEntry(Language.Get("GRIEF.TITLE"), gray, HendlAnims.TRAUER, Language.Get("GRIEF.DESCRIPTION2"));
        AddEntry(Language.Get("LOATHING.TITLE"), red, HendlAnims.ABSCHEU, Language.Get("LOATHING.DESCRIPTION2"));
        AddEntry(Language.Get("RAGE.TITLE"), red, HendlAnims.WUT, Language.Get("RAGE.DESCRIPTION2"));

        AddEntry(Language.Get("ANTICIPATION.TITLE"), blue, HendlAnims.AUFMERKSAM, Language.Get("ANTICIPATION.DESCRIPTION2"));
        AddEntry(Language.Get("JOY.TITLE"), purple, HendlAnims.EKSTASE, Language.Get("JOY.DESCRIPTION2"));
        AddEntry(Language.Get("TRUST.TITLE"), green, HendlAnims.BEWUNDERUNG, Language.Get("TRUST.DESCRIPTION2"));
        AddEntry(Language.Get("FEAR.TITLE"), darkRed, HendlAnims.ERSCHUETTERT, Language.Get("FEAR.DESCRIPTION2"));
        AddEntry(Language.Get("SURPRISE.TITLE"), cyan, HendlAnims.STAUNEN, Language.Get("SURPRISE.DESCRIPTION2"));
        AddEntry(Language.Get("SADNESS.TITLE"), black, HendlAnims.TRAUER, Language.Get("SADNESS.DESCRIPTION2"));
        AddEntry(Language.Get("DISGUST.TITLE"), darkRed, HendlAnims.ABSCHEU, Language.Get("DISGUST.DESCRIPTION2"));
        AddEntry(Language.Get("ANGER.TITLE"), red, HendlAnims.WUT, Language.Get("ANGER.DESCRIPTION2"));
    }
    /// <summary>
    /// Awake copies these colors into the entries by value, since Color is a struct, so changing
    /// these statics afterwards does not alter entries already built.
    /// </summary>
    public static Color black = Color.black;
    public static Color blue = Color.blue;
    public static Color green = Color.green;
    public static Color cyan = Color.cyan;
    public static Color red = Color.red;
    public static Color gray = Color.gray;
    /// <summary>
    /// Channels are RGBA in the range 0..1, so this is half-intensity red and blue at full opacity.
    /// </summary>
    public static Color purple = new Color(0.5f, 0, 0.5f, 1);
    public static Color darkGreen = new Color(0.0f, 0.5f, 0.0f, 1);
    public static Color darkBlue = new Color(0.0f, 0.0f, 0.5f, 1);
    public static Color darkRed = new Color(0.5f, 0f, 0f, 1);
    public TextResources()
    {
        
    }

    private void AddEntry(string headline, Color color, HendlAnims anim, string description)
    {
        Entry entry = new Entry();
        entry.Headline = headline;
        entry.Description = description;
        entry.color = color;
        entry.anim = anim;
        
        _entries.Add(entry);
    }

	/// <summary>
	/// Entry is a class, so a caller that edits the object returned by GetRandomEntry also changes
	/// the pooled entry for later picks.
	/// </summary>
	public class Entry{
		public string Headline;
		public string Description;
		public Color color;
		public HendlAnims anim;
	}
}
