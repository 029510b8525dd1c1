/***********************
 * 事件管理类
 */
using System;
using System.Collections.Generic;

public class EventHandler
{
    /// <summary>
    /// Holds one handler per event name. Callers invoke it by indexing, e.g.
    /// EventTable["PicMenuClose"](arg), so a name that was never registered throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<String, DelegateHandler> EventTable = new Dictionary<String, DelegateHandler>();

    private static EventHandler _eventHandler;
    public EventHandler() { }

    /// <summary>
    /// Creates one shared instance the first time it is asked for. The public constructor can still
    /// make separate instances, each with its own table.
    /// </summary>
    public static EventHandler Instance()
    {
        if (_eventHandler == null)
        {
            _eventHandler = new EventHandler();
        }
        return _eventHandler;
    }

    /***********************
     * addEventHandler
     * @param String name 事件名称
     * @param DelegateHandler handler 委托
     **********************/
    public void addEventHandler(string name, DelegateHandler handler)
    {
        // Registering a name again replaces the previous handler; handlers are not chained.
        if (!EventTable.ContainsKey(name))
        {
            EventTable.Add(name, handler);      
        } else {
            EventTable[name] = handler;
        }
    }

  
}
