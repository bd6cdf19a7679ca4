/*
 * Keeps an object drifting through an endless loop of random banking rotations. Awake fixes its
 * position, scale and heading. OnEnable starts WaitTime, which picks a random type from 0 to 3 and
 * calls Tween. Tween then starts WaitTime again after the chosen duration, so each cycle schedules
 * the next one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class PlanePreviewControl : MonoBehaviour
{
    private float durationTime;
    private Vector3 position = new Vector3(20, 1149f, 2000f);

    void Awake()
    {
        transform.position = position;
        transform.localScale = new Vector3(100f, 100f, 100f);
        transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }

    void OnEnable()
    {
        StartCoroutine(WaitTime(0f));
    }

    void Tween (int type)
    {
        // 飞机移动时长随机
        int delayTime = UnityEngine.Random.Range(0, 2);
        durationTime = 4 + delayTime;

        switch (type)
        {
            case 0:
                transform.DORotate(new Vector3(0f, 90f, 0f), durationTime).SetDelay(delayTime);
                break;
            case 1:
                transform.DORotate(new Vector3(0f, 90f, 20f), durationTime).SetDelay(delayTime);
				break;
		    case 2:
                transform.DORotate(new Vector3(0f, 110f, -20f), durationTime).SetDelay(delayTime);
				break;
            case 3:
                transform.DORotate(new Vector3(0f, 90f, 10f), durationTime).SetDelay(delayTime);
                break;
            case 4:
                transform.DORotate(new Vector3(0f, 90f, -10f), durationTime).SetDelay(delayTime);
                break;
        }
		// An 8-second shake starts in each cycle, so it outlasts the cycle and overlaps the next
		// one.
		transform.DOShakePosition(8f, new Vector3(6, 6, 6));
        
        StartCoroutine(WaitTime(durationTime));
    }

    private IEnumerator WaitTime(float timer)
    {
        yield return new WaitForSeconds(timer);

        int type = UnityEngine.Random.Range(0,4);
        Tween(type);
    }
}
