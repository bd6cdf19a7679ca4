/*
 * Spins a random few of the wider children of the "Tree" child about the up axis. StartDynamic
 * averages the children's world x scale and keeps each child above that average with a 2-in-10
 * chance, giving it a random turn speed. UpdateDynamic rotates the kept trees that lie within a
 * screen depth of 3000 from m_camera, which starts as the main camera and can be replaced through
 * SetCamera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;

/// <summary>
/// 预览动画
/// </summary>
public class PreviewDynamic : BaseDynamic
{
    private struct TreeData
    {
        public Transform tf;
        public float turnSpeed;
    }

    private List<TreeData> m_tfTreeList = new List<TreeData>();
    private Camera m_camera;

    void Awake()
    {
        m_camera = Camera.main;
    }

    protected override void StartDynamic()
    {
        Transform[] trees = transform.Find("Tree").GetChildren();
        float width = 0f;

        for (int i = 0; i < trees.Length; i++)
        {
            Transform childTf = trees[i];
            width += childTf.lossyScale.x;
        }

        // Mean world x scale: for example, scales 1, 2 and 3 give 2, so only the child at 3 can
        // qualify.
        width /= trees.Length;

        Transform[] blockes = trees;
        for (int i = 0; i < blockes.Length; i++)
        {
            Transform blockTf = blockes[i];
            // The integer Range returns 0 to 9, so values 0 and 1 give a 20% chance.
            if (Random.Range(0, 10) < 2)
            {
                if (blockTf.lossyScale.x > width)
                {
                    m_tfTreeList.Add(new TreeData() { tf = blockTf, turnSpeed = Random.Range(60, 120) });
                }
            }
        }
    }

    protected override void UpdateDynamic()
    {
        int screenShow = 0;
        foreach (var treeData in m_tfTreeList)
        {
            // 旋转
            Vector3 viewPos = m_camera.WorldToScreenPoint(treeData.tf.position);
            Rect rect = m_camera.pixelRect;
            if(rect.Contains(viewPos) && viewPos.z > 0)
            {
                screenShow++;
            }
            if(viewPos.z < 3000)
            {
                // turnSpeed is in degrees per second, so a speed of 90 turns about 1.5 degrees in
                // a 1/60 second frame.
                treeData.tf.Rotate(Vector3.up, treeData.turnSpeed * Time.smoothDeltaTime);
            }
        }
    }

    public void SetCamera(Camera camera)
    {
        m_camera = camera;
    }
}
