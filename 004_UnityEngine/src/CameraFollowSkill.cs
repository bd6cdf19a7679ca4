/*
 * Temporarily takes over the camera to trail an FX object. Start disables the CameraControl on the
 * same object, Init derives an offset from the target mesh's bounds, LateUpdate places the camera
 * each frame, and OnDestroy gives control back to CameraControl.
 */
using UnityEngine;

public class CameraFollowSkill : MonoBehaviour
{
    private GameObject target;

    private CameraControl m_cameraControl;
    private Vector3 m_offset;
    // Use this for initialization
    void Start()
    {
        m_cameraControl = GetComponent<CameraControl>();
        m_cameraControl.enabled = false;
    }

    public void Init(FXBase target)
    {
        this.target = target.gameObject;
        Bounds bounds = target.transform.GetComponentInChildren<MeshFilter>().sharedMesh.bounds;

        Vector3 size = bounds.size;

        // Offset is up by the mesh height and back by 1.5 times its depth; e.g. a mesh 2 tall and
        // 4 deep gives (0, 2, -6).
        m_offset = new Vector3(0, size.y,  -1.5f * size.z);

        Debug.LogError(size.y + "fasdfasdf" + -1.5f * size.z);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        if (target)
        {
            transform.forward = target.transform.forward;
            // x and z follow the target's own right and forward axes, but y uses world up, so the
            // camera stays above the target even when it rolls.
            transform.position = target.transform.position + m_offset.x * target.transform.right + m_offset.y * Vector3.up + m_offset.z * target.transform.forward;
        }
    }

    void OnDestroy()
    {
        m_cameraControl.enabled = true;
    }
}
