/*
 * Declares the one-argument handler type the event table stores, plus a static flag shared by
 * every MyDelegateArgs.
 */
using System;
/*******************
 *委托类
 */

public delegate void DelegateHandler(object obj);
public class EventArgs { }
public class MyDelegateArgs : EventArgs
{
    private static bool _delegateBool;
    public static bool DelegateBool
    {
        get { return MyDelegateArgs._delegateBool; }
        set { MyDelegateArgs._delegateBool = value; }
    }
}
