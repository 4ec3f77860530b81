/*
 * Click-to-dismiss panel that shows an item sprite. It hides itself in Start. A click anywhere on
 * it runs the registered callback once, clears the callback so a later click cannot repeat it, and
 * then hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TipPanel : MonoBehaviour, IPointerClickHandler {

    private Action mBackCall;

    public Image itemImage;

    void Start () {
        gameObject.SetActive (false);
    }

    public void RegistAction (Action action) {
        mBackCall = action;
    }
    public void ChangeItemImage (Sprite itemSprite) {
        itemImage.sprite = itemSprite;
    }

    public void OnPointerClick (PointerEventData eventData) {
        if (mBackCall != null) {
            mBackCall ();
            mBackCall = null;
        }
        gameObject.SetActive (false);
    }
}
