/*
 * Widens the crosshair by 30 units per side when the missile slot changes, then eases it back. A
 * skill-change handler sets a flag, a coroutine clears it after half the missile cooldown, and
 * Update blends the size toward whichever state the flag selects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class CrosshairAnim : MonoBehaviour
{
    /// <summary>
    /// The slot skill (the lock-on missile) whose changes show the enlarged outer circle.
    /// </summary>
    const string SpecialSkillId = GlobalVar.SkillMissile;
    List<Transform> crosshairComponents = new List<Transform>();
    private Vector2 
        normalSize, finalSize, currentSize;
    private float tValue;
    private float skill1CD;
    bool showingOuterCircle;
    
    void Start()
    {
        normalSize = GetComponent<RectTransform>().sizeDelta;
        // A 100x100 crosshair grows to 130x130.
        finalSize = new Vector2(normalSize.x + 30, normalSize.y + 30);

        for (int i = 0; i < transform.childCount; i++)
        {
            crosshairComponents.Add(transform.Find("Img_crosshair(" + i));
        }
        // Dividing by 1000 turns a CD of 4000 into 4 seconds, so the circle stays for 2.
        skill1CD = ConfigManager.GetSkillConfig(SpecialSkillId).CD / 1000f;
    }
    
    void OnEnable()
    {
        showingOuterCircle = false;
        Aircraft.Self.onSkillChanged.AddListener(OnAircraftSkillChange);
    }

    void OnDisable()
    {
        Aircraft.Self.onSkillChanged.RemoveListener(OnAircraftSkillChange);
        StopCoroutine(Skill1UseEnd());
    }

    private void OnAircraftSkillChange(string skillActor, SkillSlot skillSlot, SkillAction skillAction)
    {
        if (skillSlot.Id == SpecialSkillId)
        {
            showingOuterCircle = true;
            // Each change starts its own timer, and the first to finish clears the flag.
            StartCoroutine(Skill1UseEnd());
        }
    }

    IEnumerator Skill1UseEnd()
    {
        yield return new WaitForSeconds(skill1CD * 0.5f);
        showingOuterCircle = false;
    }

    void Update()
    {
        Anim();
    }

    void Anim()
    { 
        if(showingOuterCircle)
        {
            // tValue can overshoot past 1 or below 0 by one frame's step, but Vector2.Lerp clamps
            // it. At 16 per second, growing takes about 1/16 second, and shrinking at 8 per second
            // takes about twice as long.
            if(tValue <= 1)
            {
                tValue += Time.smoothDeltaTime * 16;
            }
            currentSize = Vector2.Lerp(normalSize, finalSize, tValue);
        }
        else
        {
            if(tValue >= 0)
            {
                tValue -= Time.smoothDeltaTime * 8;
            }
            currentSize = Vector2.Lerp(normalSize, finalSize, tValue);
        }
        
        GetComponent<RectTransform>().sizeDelta = currentSize;
    }
}
