//声音类型

[System.Serializable]
public enum SoundType
{
    /// <summary>
    /// Members take the values 0, 1, 2 and onward in order.
    /// </summary>
    playButton,
    CloseWindows,
    GameOver,
    GameCompelter,
    bgm,
    KongBu,
    PenTi,
    ZhiShengJi,
    ChongMaTong,
    JiCanJiao,
    PanZiSui,
    ChuShiSuai,
}
