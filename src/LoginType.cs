/// <summary>
/// Enums for account profiles. Gender has UNKNOW as 0. AccountType runs from 0 to 6 in order, then
/// TYPE1 to TYPE10 take 11 to 20.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE,
    FEMALE
}

public enum AccountType
{
    ANONYMOUS = 0,      //游客账号
    REGISTERED,          //注册账号
    SINA_WEIBO,         //使用SINA微博账号绑定
    QQ,                 //使用QQ账号绑定
    QQ_WEIBO,           //使用QQ微博账号绑定
    ND91,               //使用91账号绑定
    WEIXIN,             //使用微信账号绑定
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20
}
