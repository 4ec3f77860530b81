/*
 * Keeps one static delegate per MessageType so screens can subscribe and broadcast without holding
 * references to each other. AddListener creates the entry the first time it is used and chains
 * later callbacks onto it. Broadcast invokes the stored chain only when it is of the parameterless
 * CallBack type. The dictionary is static, so every caller shares it.
 */
using System;
using System.Collections.Generic;


public delegate void CallBack();
public delegate void CallBack<T>(T arg);

public delegate void CallBack<T,K>(T arg1, K arg2);

public delegate void CallBack<T, K,A>(T arg1, K arg2,A arg3);
public delegate void CallBack<T, K, A,S>(T arg1, K arg2, A arg3,S arg4);
public delegate void CallBack<T, K, A, S,D>(T arg1, K arg2, A arg3, S arg4,D arg5);
public enum MessageType
{
    ShowText
}
public class MessaggeCenter
{
    //消息中心
    private static Dictionary<MessageType, Delegate> m_MessageCenter = new Dictionary<MessageType, Delegate>();

    public static void AddListener(MessageType messageType, CallBack callBack)
    {
        if (!m_MessageCenter.ContainsKey(messageType))
        {
            m_MessageCenter.Add(messageType, null);
        }
        // The cast throws InvalidCastException if the entry already holds a delegate of another
        // CallBack type. A new entry is null, and null plus callBack gives callBack alone.
        m_MessageCenter[messageType] = (CallBack)m_MessageCenter[messageType] + callBack;
    }

    public static void RemoveListener(MessageType messageType, CallBack callBack)
    {
        if (m_MessageCenter != null)
        {
            if (m_MessageCenter.ContainsKey(messageType) && m_MessageCenter[messageType].GetType() != callBack.GetType())
            {
                throw new Exception(String.Format("两个方法类型不一致", messageType));
            }
        }
    }

    public static void AddListener<T>(MessageType messageType, CallBack<T> callBack)
    {
        if (!m_MessageCenter.ContainsKey(messageType))
        {
            m_MessageCenter.Add(messageType, null);
        }
        m_MessageCenter[messageType] = (CallBack<T>)m_MessageCenter[messageType] + callBack;
    }

    public static void Broadcast(MessageType messageType)
    {
        if (m_MessageCenter.TryGetValue(messageType, out Delegate d))
        {
            // For a chain of any other CallBack type the as cast gives null, so Broadcast does
            // nothing for it.
            CallBack callBack = d as CallBack;
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
