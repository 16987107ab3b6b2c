using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Graphic that draws no mesh but still receives UI raycasts. The empty dirty overrides skip
/// rebuilds.
/// </summary>
public class RaycastTarget : Graphic {

    public override void SetMaterialDirty() { }
    public override void SetVerticesDirty() { }

    /// Probably not necessary since the chart is under a mask, but why not.
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

}
