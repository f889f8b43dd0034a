/*
 * Shows the price followed by the cash icon tag in a TextMesh. The setter redraws only after Start
 * has fetched the TextMesh, and Start draws whatever price was set before it ran.
 */
using UnityEngine;

public class PriceText : MonoBehaviour {

    TextMesh textMesh;
    int _price;
    public int price
    {
        set
        {
            _price = value;
            if (textMesh)
            {
                SetPriceText();
            }
        }
        get
        {
            return _price;
        }
    }

    void SetPriceText()
    {
        textMesh.text = _price.ToString() + " " + QuadStrings.cash;
    }

    void Start()
    {
        textMesh = GetComponent<TextMesh>();
        SetPriceText();
    }
}
