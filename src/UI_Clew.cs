/*
 * Pops up floating text labels from a pool of UI_ClewItem objects, and toggles global audio volume
 * from a button. The static Show forwards to the one live instance. That instance takes the last
 * pooled item, or clones the first item as a template when the pool is empty. Each item gets
 * ReturnItem as its completion callback, so finished items are appended back to the list.
 * lastIndex mirrors the list's last index and must change with every removal and addition.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Clew : MonoBehaviour {
    public static void Show(string value, Vector3 pos, Color color, int size = 36, bool isWorldPos = false, bool isXie = false) {
        if (_instance != null) {
            _instance.ShowItem(value, pos, color, size, isWorldPos, isXie);
        }
    }


    private static UI_Clew _instance;
    public List<UI_ClewItem> items;

    private GameObject prefab;
    private UI_ClewItem item;

	public UIButton u_soundBtn;
	public UISprite u_soundStateIcon;
    int lastIndex = -1;


    void Awake() {
        // Captures the first pooled item as the clone template before any item leaves the list;
        // Awake throws if items is empty.
        prefab = items[0].gameObject;
        lastIndex = items.Count - 1;
        _instance = this;

		EventDelegate.Add(u_soundBtn.onClick,OnClickBtn);
    }

    void OnDestroy() {
        _instance = null;
    }

    public void ShowItem(string value, Vector3 pos, Color color, int size, bool isWorldPos = false, bool isXie = false) {
        if (_instance == null) { return; }

        // lastIndex is -1 when every pooled item is in use, so a fresh clone is parented under
        // this object instead.
        if (lastIndex > -1) {
            item = items[lastIndex];
            items.RemoveAt(lastIndex);
            lastIndex--;
        }
        else {
            item = NGUITools.AddChild(gameObject, prefab).GetComponent<UI_ClewItem>();
        }
        item.completeFun = ReturnItem;
        if (isWorldPos) {
            // A world point is projected to screen pixels, its depth is zeroed, and it is
            // unprojected through the UI camera so the label lands on the UI plane.
            pos = GameManager.Instance.main.gameCamer.WorldToScreenPoint(pos);
            pos.z = 0;
            pos = GameManager.Instance.main.uiCamer.ScreenToWorldPoint(pos);

            item.transform.position = pos;
        }
        else {
            item.transform.localPosition = pos;
        }
        // The tilt check reads the final local position. Example: x = 50 gives -12 degrees about
        // z, x = -30 gives 12, and x = 10 gives no tilt.
        pos = item.transform.localPosition;
        if(isXie){
            if(pos.x<-20 || pos.x>20){
                item.transform.localRotation = Quaternion.Euler(new Vector3(0,0,pos.x>0?-12:12));
            }else{
                item.transform.localRotation = Quaternion.identity;
            }
        }else{
            item.transform.localRotation = Quaternion.identity;
        }
        item.Show(value, color, size);
    }

    public void ReturnItem(UI_ClewItem value) {
        items.Add(value);
        lastIndex++;
    }


	public void OnClickBtn(){
		if (UIButton.current == u_soundBtn){
			// The sprite name doubles as the mute state: "btn_1" means sound on, so a click mutes
			// and swaps the sprite, while any other name restores volume 1.
			if (u_soundStateIcon.spriteName == "btn_1"){
				u_soundStateIcon.spriteName = "btn_4";
				AudioListener.volume = 0;
			}else{
				u_soundStateIcon.spriteName = "btn_1";
				AudioListener.volume = 1;
			}
		}
	}
}
