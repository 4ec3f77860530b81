/*
 * Plain item record: the constructor fixes id and name, and the private parameterless constructor
 * forces both to be given. The active flag changes only through SetActive. ToProp builds a Prop
 * from the name alone.
 */
using UnityEngine;

///<summary>
///物品信息
///包括名称，描述，状态。
///</summary>
public class Item 
{
    //是否激活物品状态
    private bool _active = false;
    /// <summary>
    /// 获取物品激活的状态
    /// </summary>
    public bool active { get { return _active; } }

    //物品id
    public readonly int id;
    //物品名称
    public readonly string name;
    //物品描述
    public readonly string description;
    private Item() { }
    /// <summary>
    /// 构造
    /// </summary>
    public Item(string name, int id)
    {
        this.name = name;
        this.id = id;
    }
    /// <summary>
    /// 是否激活物品
    /// </summary>
    public void SetActive(bool state)
    {
        _active = state;
    }
    public Prop ToProp()
    {
        return new Prop(name);
    }
}
