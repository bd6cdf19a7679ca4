/*
 * Shows a 3D aircraft model inside a UI RawImage. Awake creates a child perspective camera that
 * renders into a RenderTexture sized to this RectTransform, and adds two directional lights. Load
 * swaps the instantiated model under the PlaneModel child. Drag events reach the PreviewCamera
 * added to that camera, and OnDestroy frees the texture.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngineExt;

public class PlanePreview : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private Transform objPlaneModel;
    private GameObject objPlane;
    private GameObject lgtObj;
    private GameObject lightObj;
    private PreviewCamera cam;
    private string modelName;
    private RenderTexture renderTexture;

    void Awake()
    {
        objPlaneModel = transform.Find("PlaneModel");

        //设置相机
        GameObject camObj = new GameObject("PreviewCamera");
        camObj.transform.parent = transform;
        Camera camera = camObj.AddComponent<Camera>();
        camera.transform.localPosition = Vector3.zero;
        camera.orthographic = false;
        camera.fieldOfView = 30f;
        camera.nearClipPlane = 1f;
        camera.farClipPlane = 10000f;
        camera.cullingMask = -1;
        camera.clearFlags = CameraClearFlags.SolidColor;
        Color color = Color.black;
        // Zero alpha clears to transparent, so the RawImage shows only the model over the UI
        // behind it.
        color.a = 0f;
        camera.backgroundColor = color;
        camera.depthTextureMode = DepthTextureMode.None;
        RectTransform rectTransform = GetComponent<RectTransform>();
        // The rect size is truncated to whole pixels, so 300.7 x 200.2 gives a 300 x 200 texture
        // with a 24-bit depth buffer.
        camera.targetTexture = new RenderTexture((int) rectTransform.rect.width, (int) rectTransform.rect.height, 24);
        camera.targetTexture.filterMode = FilterMode.Point;
        camera.targetTexture.antiAliasing = 8;

        renderTexture = camera.targetTexture;
        GetComponent<RawImage>().texture = camera.targetTexture;

        cam = camObj.AddComponent<PreviewCamera>();

        //模型用灯光
        lgtObj = new GameObject("PlaneLight");
        lgtObj.transform.parent = transform;
        // Tilts the model light 60 degrees about X, so it points downward.
        lgtObj.transform.Rotate(new Vector3(60f, 0, 0));

        Light lgt = lgtObj.AddComponent<Light>();
        lgt.type = LightType.Directional;

        //场景用灯光
        lightObj = new GameObject("Light");
        lightObj.transform.parent = transform;

        // Rotating by zero leaves this dim fill light shining along this object's forward axis.
        lightObj.transform.Rotate(new Vector3(0, 0, 0));
        Light light = lightObj.AddComponent<Light>();
        light.type = LightType.Directional;
        light.intensity = 0.1f;
    }

    public void Load(string planeId)
    {
        // Asking for the current id does nothing. The id is stored before the config check, so an
        // id whose load failed also returns here on later calls.
        if (modelName == planeId) return;
        Destroy(objPlane);
        modelName = planeId;
        AircraftConfig config = ConfigManager.GetAircraftConfig(modelName);
        if (config == null) return;
        UnityEngine.Object model = AssetManager.Load(config.ModelPath + "Lobby.prefab");
        if (model == null) return;
        objPlane = Instantiate(model) as GameObject;
        // Passing false for worldPositionStays keeps the prefab's own local offset relative to
        // PlaneModel.
        objPlane.transform.SetParent(objPlaneModel, false);
    }

    void OnDestroy()
    {
        if (renderTexture != null)
        {
            renderTexture.Release();
            Destroy(renderTexture);
            renderTexture = null;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        cam.OnEndDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        cam.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        cam.OnDrag(eventData);
    }
}
