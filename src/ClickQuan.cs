/*
 * Click effect that, on Start, fades its Image out and scales to 1 over 0.3 seconds, then destroys
 * itself once the scale finishes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class ClickQuan : MonoBehaviour
{
    private void Start()
    {
        Player();
    }
    public void Player()
    {
        transform.GetComponent<Image>().DOFade(0,0.3f);
        transform.DOScale(1, 0.3f).OnComplete(()=>{
            Destroy(gameObject);
        });
        
        
    }
}
