/*
 * Fills a list with 50 random labelled items. It then points the child UIWarpContent at
 * onInitializeItem and inits it with the item count, so each row shows its index and that item's
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class TestMain : MonoBehaviour {
    private List<Item> listItem;
    private UIWarpContent warpContent;

    void Start() {
        this.listItem = new List<Item>();
        for (int i = 0; i < 50; i++) {
            // Random.Range with ints excludes the upper bound, so labels carry 1 to 999.
            this.listItem.Add(new Item("测试:" + UnityEngine.Random.Range(1, 1000)));
        }

        this.warpContent = this.gameObject.transform.GetComponentInChildren<UIWarpContent>();
        this.warpContent.onInitializeItem = this.onInitializeItem;
        //  其实应该放在warpContent.onInitializeItem回调之后再初始化
        this.warpContent.Init(this.listItem.Count);
    }

    public class Item {
        private string _name;

        public Item(string name) {
            this._name = name;
        }

        public string Name() {
            return this._name;
        }

        /// <summary>
        /// After this call, Name returns null.
        /// </summary>
        public void destroy()
        {
            _name = null;
        }
    }

    /// <summary>
    /// Shows the row's index and the name of the item at that index.
    /// </summary>
    private void onInitializeItem(GameObject go, int dataIndex) {
        Text lb = go.transform.FindChild("Text").GetComponent<Text>();
        lb.text = "i:" + dataIndex + "_N:" + listItem[dataIndex].Name();
    }
}
