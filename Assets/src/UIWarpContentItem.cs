/*
 * Sits on each recycled row. Setting Index moves the row to the position the container gives for
 * that index. It renames the row with zero padding below 10, so 7 becomes "07" and 12 stays "12".
 * It then asks the container's callback to fill it. WarpContent must be set before Index, since
 * the setter reads it.
 */
using UnityEngine;
using System;

/// <summary>
/// SubItem脚本需要挂下面
/// </summary>
[DisallowMultipleComponent]
public class UIWarpContentItem : MonoBehaviour {
    private int index;
    private UIWarpContent warpContent;

    void OnDestroy() {
        // 清理引用
        this.warpContent = null;
    }

    /// <summary>
    /// 引用该子节点的容器
    /// </summary>
    /// <value>The warp content.</value>
    public UIWarpContent WarpContent
    {
        set { this.warpContent = value; }
    }

    /// <summary>
    /// 在数组的索引
    /// </summary>
    /// <value>The index.</value>
    public int Index {
        get { return index; }
        set {
            index = value;
            transform.localPosition = warpContent.getLocalPositionByIndex(index);
            this.gameObject.name = index < 10 ? "0" + index : "" + index;

            // A negative index still moves and renames the row but leaves its content unfilled.
            if (warpContent.onInitializeItem != null && index >= 0) {
                warpContent.onInitializeItem(gameObject, index);
            }
        }
    }
}
