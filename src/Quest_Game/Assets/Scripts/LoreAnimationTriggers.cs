/*
 * Turns five start handlers and five end handlers into two events carrying a zero-based lore part
 * index. Each start handler raises startLorePart with 0 to 4. Of the end handlers, only
 * OnEndFifthLore raises anything: endLorePart with 4. The other end handlers have empty bodies.
 * Both events are checked for subscribers before being raised.
 */
using UnityEngine;

public class LoreAnimationTriggers : MonoBehaviour {

    public delegate void OnEvent(int x);
    public event OnEvent endLorePart;
    public event OnEvent startLorePart;
    void OnEndFirstLore()
    {
    }
    void OnEndSecondLore()
    {
    }
    void OnEndThirdLore()
    {
    }
    void OnEndFourthLore()
    {
    }
    void OnEndFifthLore()
    {
        if(endLorePart != null)
            endLorePart(4);
    }
    
    //START
    void OnStartFirstLore()
    {
        if(startLorePart != null)
            startLorePart(0);
    }
    void OnStartSecondLore()
    {
        if(startLorePart != null)
            startLorePart(1);
    }
    void OnStartThirdLore()
    {
        if(startLorePart != null)
            startLorePart(2);
    }
    void OnStartFourthLore()
    {
        if(startLorePart != null)
            startLorePart(3);
    }
    void OnStartFifthLore()
    {
        if(startLorePart != null)
            startLorePart(4);
    }
}
