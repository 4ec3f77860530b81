/*
 * A scene object that is an inventory item. A click on a PICK prop while the game is started puts
 * it into the bar; when that succeeds, obj is destroyed when it is set, otherwise this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Prop : MonoBehaviour, IPointerClickHandler
{
    //物品id
    public int id;
    //道具栏中的图片
    public Sprite itemSprite;
    public PropType propType;
    //拾取时代替自己被销毁的物体
    public GameObject obj;

    public Prop() { }

    public Prop(string name)
    {
        this.name = name;
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (propType != PropType.PICK || !Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        if (Singleton<ItemPack>.Instance.PutIn(this))
        {
            if (obj != null)
            {
                Destroy(obj);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
