/*
 * Animates one floating label. Show sets text, colour and size, then tweens the item 100 units up
 * while fading its alpha toward 0. When the move finishes, the item is parked far off-screen and
 * handed back through completeFun. Both tweens are built once with auto-kill off, so later Show
 * calls re-target and restart them instead of creating new ones.
 */
using UnityEngine;
using DG.Tweening;

public class UI_ClewItem : MonoBehaviour
{
	public static Color addScoreColor = new Color(177f/255f,253f/255f,2f/255f);
    public UILabel label;
    public CompleteCallBack completeFun;

    private Vector3 movePos = Vector3.zero;

    Tweener tweener;
    Tweener tweenerAlpha;
    public void Show(string value, Color color, int size = 36) {
        label.text = value;
        label.color = color;
        label.fontSize = size;
        movePos = transform.localPosition; movePos.y += 100;
        if (tweener == null) {
            tweener = Atween.toPosition(transform, movePos, 1, Ease.Linear, 0, false, TweenerComplete);
            tweener.SetAutoKill(false);
            tweenerAlpha = Atween.toAlpha(transform, 0, 0.4f, null, false, 0.5f);
            tweenerAlpha.SetAutoKill(false);
        }
        else {
            // Restarts from the current position and alpha. Example: an item at y = 40 moves
            // toward y = 140.
            tweener.ChangeValues(transform.localPosition, movePos);
            tweener.Restart(true);
            tweenerAlpha.ChangeValues(label.alpha, 0);
            tweenerAlpha.Restart(true);
        }
    }

    void TweenerComplete() {
        if(completeFun != null){
            // Parking at x = 100000 hides the item without deactivating it; this only happens when
            // a callback is set.
            transform.localPosition = new Vector2(100000, 0);
            completeFun(this);
        }
    }

    public delegate void CompleteCallBack(UI_ClewItem value);
}
