/*
 * Builds a credits list from localized lines whose keys contain authors and scrolls it upward
 * without end. The first two lines go to the template header and body. Each further line is a
 * clone of one template, stacked below the previous one. Update moves the parent up by 100 units
 * per second and resets it to -600 once it passes fullUp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreditsPanel : MonoBehaviour
{
    public Text HeaderText;
    public Text BodyText;
    public float HeaderSpacing;
    public float BodySpacing;

    private float fullUp;
    RectTransform textParent;
    private game.TextReplaceController _textReplaceController;

    void Start()
    {
        _textReplaceController = game.GameController.Instance.GetTextReplaceController();

        // Each spacing becomes the gap plus the template's height, so every step down clears the
        // previous text.
        HeaderSpacing += HeaderText.rectTransform.sizeDelta.y;
        BodySpacing += BodyText.rectTransform.sizeDelta.y;

        textParent = HeaderText.transform.parent.GetComponent<RectTransform>();

        textParent.anchoredPosition = new Vector2(0, -600);
        var lines = _textReplaceController.GetStringsContains("authors");
        if (lines.Count < 2)
            return;

        var texts = new List<Text>(lines.Count) { HeaderText, BodyText };
        float y = HeaderText.rectTransform.anchoredPosition.y - BodySpacing;
        BodyText.rectTransform.anchoredPosition = new Vector2(0, y);
        for (int i = 2; i < lines.Count; i++)
        {
            bool isHeader = !IsFullName(lines[i]);
            y -= isHeader ? HeaderSpacing : BodySpacing;
            var copy = Instantiate(isHeader ? HeaderText : BodyText, textParent);
            copy.rectTransform.anchoredPosition = new Vector2(0, y);
            copy.text = lines[i];
            texts.Add(copy);
        }
        HeaderText.text = lines[0];
        BodyText.text = lines[1];
        fullUp = BodySpacing - y;
    }

    /// <summary>
    /// A line counts as a name when a space is followed by a non-digit equal to its upper-case
    /// form. For example, 'Ann Lee' is a name, while 'Team 2' and 'Music' are not, so they become
    /// headers.
    /// </summary>
    private bool IsFullName(string str)
    {
        int i = str.IndexOf(' ');
        if (i < 0 || i + 1 >= str.Length)
            return false;
        var c = str[i + 1];
        if (char.IsDigit(c))
            return false;

        return char.ToUpper(c) == c;
    }

    void Update()
    {
        if (textParent.anchoredPosition.y > fullUp)
        {
            textParent.anchoredPosition = new Vector2(0, -600);
        }
        textParent.anchoredPosition += new Vector2(0, Time.deltaTime * 100);
    }
}
