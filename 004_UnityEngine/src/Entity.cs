/*
 * Keeps every live entity in one shared static set, measures each one's mesh size once at setup,
 * and keeps a line-of-sight flag toward the main camera up to date. Subclasses call InitEntity to
 * register; OnDestroy unregisters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Entity : MonoBehaviour {

    static HashSet<Entity> entities;
    
    bool inLineOfSight;
    float nextVisibilityCheck;
    string entityName;
    Vector3 size;

    public abstract bool IsAttackableBy(Unit attacker, bool aoe, bool prewarm);

    public abstract bool IsValid();

    public abstract bool HitBy(FXBase skill, Protocols.EResultMask resultType);

    protected Entity() {
        xiSJXlkkK25dFjATkfY.o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
    }

    public Bounds Bounds => new Bounds(transform.position, size);

    /// <summary>
    /// Rotation is set to identity while child renderer bounds are merged, so size holds the
    /// unrotated extents. The box starts at the pivot with zero size, so the pivot is always inside
    /// it; with no renderers, size is zero.
    /// </summary>
    protected void InitEntity(string name) {
        base.gameObject.name = name;
        entityName = name;
        entities.Add(this);

        Quaternion rotation = base.transform.rotation;
        base.transform.rotation = Quaternion.identity;

        Bounds bounds = new Bounds(base.transform.position, Vector3.zero);
        foreach (MeshRenderer meshRenderer in base.transform.GetComponentsInChildren<MeshRenderer>()) {
            bounds.Encapsulate(meshRenderer.bounds);
        }
        size = bounds.size;

        base.transform.rotation = rotation;
    }

    protected virtual void OnDestroy() {
        entities.Remove(this);
    }

    ~Entity() {
    }

    protected virtual void Update() {
        UpdateVisibility();
    }

    protected bool VeryFarFromCamera() {
        return (transform.position - Camera.main.transform.position).sqrMagnitude > GlobalVar.FarVisibleDistanceSqr;
    }

    void UpdateVisibility() {
        // Checks run 0.4 to 0.6 seconds apart at random, which spreads casts across frames.
        // nextVisibilityCheck starts at 0, so the first Update casts at once.
        if (Time.time < nextVisibilityCheck) {
            return;
        }
        nextVisibilityCheck = Time.time + UnityEngine.Random.Range(0.4f, 0.6f);
        // Cast from one unit along the entity's up axis; any solid hit on the way to the camera
        // means hidden.
        inLineOfSight = !Physics.Linecast(base.transform.position + base.transform.up * 1f, Camera.main.transform.position, GameLayers.SolidMask);
    }

    public bool IsVisibleToCamera() {
        if (VeryFarFromCamera()) {
            return false;
        }

        Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        Rect screenRect = Camera.main.pixelRect;

        if (!screenRect.Contains(screenPoint)) {
            return false;
        }
        // A negative z means the point is behind the camera, where it can still project inside the
        // rect.
        if (screenPoint.z < 0f) {
            return false;
        }
        return inLineOfSight;
    }

    public static HashSet<Entity> AllEntities => entities;

    /// <summary>
    /// Object.Destroy is deferred, so OnDestroy's Remove does not alter the set during this loop.
    /// </summary>
    public static void DestroyAll() {
        foreach (Entity entity in entities) {
            UnityEngine.Object.Destroy(entity.gameObject);
        }
        entities.Clear();
    }

    public string Name => entityName;

    static Entity() {
        xiSJXlkkK25dFjATkfY.o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
        entities = new HashSet<Entity>();
    }
}
