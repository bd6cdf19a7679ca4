/*
 * Forwards EventSystem pointer and selection callbacks to public delegate fields, so code can
 * attach handlers to any GameObject without writing its own handler class. GetObjectComponent
 * attaches or reuses the listener, callers assign delegates, and each override calls its delegate
 * only when set. The overrides skip the base EventTrigger calls, so entries added in the
 * Inspector's trigger list never run.
 */
using UnityEngine.EventSystems;
/// <summary>
/// 事件监听类型EventTriggerListener
/// </summary>
public class EventTriggerListener : EventTrigger
{
    //1、单击代理变量   
    public VoidDelegate onClick;
    //2、按下代理变量  
    public VoidDelegate onDown;
    //3、进入代理变量  
    public VoidDelegate onEnter;
    //4、退出代理变量  
    public VoidDelegate onExit;
    //5、松开代理变量  
    public VoidDelegate onUp;
    //6、选择代理变量  
    public VoidDelegate onSelect;
    //7、更新代理变量  
    public VoidDelegate onUpdateSelect;
    //8.生成带PointerEventData参数的onDownEventData
    public EventDataDelegate onDownEventData;

    /// <summary>
    /// 获取组件
    /// </summary>
    public static EventTriggerListener GetObjectComponent(UnityEngine.GameObject go)
    {
        // Get-or-add keeps one listener per object, so handlers assigned by earlier callers stay
        // in place.
        EventTriggerListener myEventListener = go.GetComponent<EventTriggerListener>();
        if (myEventListener == null)
        {
            myEventListener = go.AddComponent<EventTriggerListener>();
        }
        return myEventListener;
    }

    /// <summary>
    /// 删除监听事件组件
    /// </summary>
    public static void RemoveComponent(UnityEngine.GameObject go)
    {
        EventTriggerListener myEventListener = go.GetComponent<EventTriggerListener>();
        if (myEventListener != null)
        {
            // Unity defers Destroy to the end of the frame, so the listener can still receive
            // events until then.
            Destroy(go.GetComponent<EventTriggerListener>());
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        // An unassigned delegate is null, so events without a handler are silently ignored.
        if (onClick != null)
            onClick();
    }

    /// <summary>
    /// 按下事件
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        // A press fires onDown first, then onDownEventData with the pointer data; both run when
        // both are set.
        if (onDown != null)
            onDown();
        if(onDownEventData != null)
            onDownEventData(eventData);
    }

    /// <summary>
    /// 进入事件
    /// </summary>
    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter();
    }

    /// <summary>
    /// 退出事件
    /// </summary>
    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit();
    }

    /// <summary>
    /// 弹起事件
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp();

    }
   

    /// <summary>
    /// 选择事件
    /// </summary>
    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
            onSelect();
    }

    /// <summary>
    /// 更新选择事件
    /// </summary>
    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null)
            onUpdateSelect();
    }

    public delegate void VoidDelegate();
    public delegate void EventDataDelegate(PointerEventData eventData);
}
