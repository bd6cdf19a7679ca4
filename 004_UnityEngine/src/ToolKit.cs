/*
 * Holds two static helpers: one loads a particle material and rewrites its render state, the other
 * is a coroutine that times asset loading, instantiation and destruction. The coroutine runs seven
 * phases of ten iterations each, logging each step's elapsed real time in milliseconds and waiting
 * 0.1 seconds between iterations. Later phases depend on earlier ones: the object loaded last in
 * the second phase is the template for direct instantiation and for the pool, and the go1 array is
 * reused across phases.
 */
using UnityEngine;
using System.Collections;
using UnityEngineExt;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 工具箱
/// </summary>
public class ToolKit
{
    /// <summary>
    /// 设置粒子材质
    /// </summary>
    public static void SetDustMaterial()
    {
        Material mat = null;

        mat = AssetManager.Load<Material>("Shaders/Material/Particle_Add0.mat");

        mat.SetOverrideTag("RenderType", "TransparentCutout");
        mat.SetInt("_Mode", 5);
        // Depth test passes on equal or nearer depth, depth writes are off and both faces are
        // drawn.
        mat.SetInt("_ZTest", (int)UnityEngine.Rendering.CompareFunction.LessEqual);
        mat.SetInt("_ZWrite", 0);
        mat.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
        mat.EnableKeyword("UNITY_UI_CLIP_RECT");
        mat.EnableKeyword("_COLOROVERLAYADD");
        // 3000 is Unity's Transparent queue, so the material draws after opaque geometry.
        mat.renderQueue = 3000;
    }

    public static IEnumerator PerformanceTest()
    {
        string avatarPath = "Prefabs/mVIP05K/MBody/Hair/HR_mP03Z01_Asset/HR_mP03Z01_02.prefab";

        float tmp;
        for (int i = 0; i < 10; i++)
        {
            // Real time brackets just the synchronous call; for example 0.0025 s elapsed logs as
            // 2.5.
            tmp = Time.realtimeSinceStartup;
            GameObject loaded = AssetManager.Load<GameObject>(avatarPath);
            float time1 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("load:{0}-{1}", time1 * 1000, loaded.GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }

        GameObject gameObject = null;
        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            GameObject goA = AssetManager.Load<GameObject>(avatarPath);
            float time2 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("loadextra1000:{0}-{1}", time2 * 1000, goA.GetHashCode());
            // Only the last loaded object is kept; it is the template for every later phase.
            gameObject = goA;
            yield return new WaitForSeconds(0.1f);
        }

        // Holds the ten instances so the next loop can destroy them; pool instances reuse the
        // slots later.
        GameObject[] go1 = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            go1[i] = GameObject.Instantiate(gameObject);
            float time3 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("Instantiate10:{0}-{1}", time3 * 1000, go1[i].GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }

        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            GameObject.DestroyImmediate(go1[i]);
            float time5 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("Destroy10:{0}", time5 * 1000, go1[i].GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }

        InstancePool instancePool = new InstancePool(gameObject, 10);

        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            // Each iteration takes one object and returns it right away, timing a matched pair.
            GameObject go01 = instancePool.Instantiate();
            instancePool.Destroy(go01, 0);
            float time7 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("instance-destroy-10x1000:{0}", time7 * 1000, go01.GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }

        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            // All ten are taken before any is returned, so ten pool objects are out at once until
            // the final loop.
            go1[i] = instancePool.Instantiate();
            float time4 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("Instantiate10x1000:{0}-{1}", time4 * 1000, go1[i].GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }

        for (int i = 0; i < 10; i++)
        {
            tmp = Time.realtimeSinceStartup;
            instancePool.Destroy(go1[i], 0);
            float time6 = Time.realtimeSinceStartup - tmp;
            Debug.LogFormat("Destroy10x1000:{0}", time6 * 1000, go1[i].GetHashCode());
            yield return new WaitForSeconds(0.1f);
        }
    }
}
