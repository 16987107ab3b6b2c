/*
 * Base for list rows: supplies a RectTransform, takes data, removes itself.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public abstract class ManagedScrollItem : MonoBehaviour {
    public abstract RectTransform GetRect();
    public abstract void UpdateData<T>(T data);
    public abstract void Destroy();
}
