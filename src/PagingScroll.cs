/*
 * Snaps a horizontal ScrollRect to whole pages after a drag and ties each page to a background
 * toggle. OnEndDrag picks a target page from the content offset and the last drag delta, clamps it
 * to the child count and builds a two-key easing curve. LateUpdate then moves the content along
 * that curve each frame, growing the new page's toggle while shrinking the old one, and on
 * finishing turns the toggle on and stores the page in VmInvitePic.selectBgIndex. UpdateView pads
 * the grid so one cell sits centred, and OnBeginDrag cancels any running snap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using QFramework.Example;

public class PagingScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    [SerializeField] private float animationDuration = 0.3f;
    /// <summary>
    /// Tangents of the two easing keyframes built in OnEndDrag; the curve always runs from 0 to 1
    /// over animationDuration seconds.
    /// </summary>
    [SerializeField] private float key1InTangent = 0f;
    [SerializeField] private float key1OutTangent = 0.1f;
    [SerializeField] private float key2InTangent = 1f;
    [SerializeField] private float key2OutTangent = 0f;

    /// <summary>
    /// Template toggle, hidden in Awake; SetInvitePic clones it under the same parent for each new
    /// background.
    /// </summary>
    [SerializeField]
    private Toggle picBase;

    private RectTransform rectTransform;
    private ScrollRect scrollRect;
    /// <summary>
    /// Snap state: OnEndDrag sets these values and LateUpdate consumes them until the curve's last
    /// key time passes.
    /// </summary>
    private bool isAnimating;
    private Vector2 destPosition;
    private Vector2 initialPosition;
    private AnimationCurve animationCurve;
    /// <summary>
    /// Page reached by the last snap; OnEndDrag compares against it to detect a flick that did not
    /// cross half a page.
    /// </summary>
    private int prevPageIndex;
    /// <summary>
    /// Size the padding was last computed for; Update reruns UpdateView only when the width or
    /// height changes.
    /// </summary>
    private Rect currentViewRect;

    private System.Collections.Generic.List<Toggle> togs = new System.Collections.Generic.List<Toggle>();
    /// <summary>
    /// Page being left during the current snap, whose toggle shrinks back; -1 until the first drag
    /// ends.
    /// </summary>
    int oldPageindex = -1;
    Vector3 desScale = new Vector3(1.0f, 1.0f, 1.0f);
    Vector3 initScale = new Vector3(0.9f, 0.9f, 0.9f);

    public RectTransform mRectTransform
    {
        get
        {
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }

            return rectTransform;
        }
    }

    public ScrollRect mScrollRect
    {
        get
        {
            if (scrollRect == null)
            {
                scrollRect = GetComponent<ScrollRect>();
            }

            return scrollRect;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isAnimating = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GridLayoutGroup scrollRectGridLayout = mScrollRect.content.GetComponent<GridLayoutGroup>();
        mScrollRect.StopMovement();

        // One page is one cell plus spacing, negated because the content offset falls as the page
        // index rises. With a 600 cell and 20 spacing, an offset of -1300 gives -1300 / -620 ≈
        // 2.1, which rounds to page 2.
        float snapCellSize = -(scrollRectGridLayout.cellSize.x + scrollRectGridLayout.spacing.x);
        int currentPageIndex = Mathf.RoundToInt(mScrollRect.content.anchoredPosition.x / snapCellSize);

        // A drag that ends on the same page with a last delta of at least 4 units counts as a
        // flick: the content is nudged by the delta and the page steps against the drag, so a
        // leftward (negative) delta moves to the next page.
        if (currentPageIndex == prevPageIndex && Mathf.Abs(eventData.delta.x) >= 4f)
        {
            mScrollRect.content.anchoredPosition += new Vector2(eventData.delta.x, 0f);
            currentPageIndex += (int)Mathf.Sign(-eventData.delta.x);
        }

        // Clamps to the first and last child so a flick past either end still lands on an existing
        // page.
        if (currentPageIndex <= 0)
        {
            currentPageIndex = 0;
        }
        else if (currentPageIndex > scrollRectGridLayout.transform.childCount - 1)
        {
            currentPageIndex = scrollRectGridLayout.transform.childCount - 1;
        }


        // The old page must be saved before prevPageIndex is overwritten, otherwise LateUpdate
        // would have no page to shrink.
        oldPageindex = prevPageIndex;
        prevPageIndex = currentPageIndex;

        float torwardsPosition = currentPageIndex * snapCellSize;
        destPosition = new Vector2(torwardsPosition, mScrollRect.content.anchoredPosition.y);
        initialPosition = mScrollRect.content.anchoredPosition;

        // Keys sit on absolute Time.time, so LateUpdate evaluates the curve with the current time
        // directly; value 0 maps to initialPosition and 1 to destPosition.
        Keyframe key1 = new Keyframe(Time.time, 0f, key1InTangent, key1OutTangent);
        Keyframe key2 = new Keyframe(Time.time + animationDuration, 1f, key2InTangent, key2OutTangent);
        animationCurve = new AnimationCurve(key1, key2);

        isAnimating = true;
    }

    private void Awake()
    {
        picBase.gameObject.SetActive(false);
    }

    private void Start()
    {
        UpdateView();
    }

    private void Update()
    {
        if (mRectTransform.rect.width != currentViewRect.width || mRectTransform.rect.height != currentViewRect.height)
        {
            UpdateView();
        }
    }

    private void LateUpdate()
    {
        if (isAnimating)
        {
            // Once the last key's time has passed, sets destPosition exactly to drop any easing
            // remainder, then selects that page's toggle and records its index.
            if (Time.time >= animationCurve.keys[animationCurve.length - 1].time)
            {
                mScrollRect.content.anchoredPosition = destPosition;
                isAnimating = false;

                // Skips toggle work when the page has no toggle, for example before SetInvitePic
                // has created any.
                if (prevPageIndex >= 0 && prevPageIndex < togs.Count)
                {
                    togs[prevPageIndex].isOn = true;
                    VmCenter.GetVm<VmInvitePic>().selectBgIndex = prevPageIndex;
                    Debug.Log(string.Format("选择背景图ID：{0}", VmCenter.GetVm<VmInvitePic>().selectBgIndex));
                }
            }
            else
            {
                mScrollRect.content.anchoredPosition = initialPosition + (destPosition - initialPosition) * animationCurve.Evaluate(Time.time);

                // The old page shrinks from scale 1 to 0.9 while the new one grows from 0.9 to 1
                // on the same curve; if the page did not change, both writes hit one toggle and
                // the growing value, written second, wins.
                if (prevPageIndex >= 0 && prevPageIndex < togs.Count &&
                    oldPageindex >= 0 && oldPageindex < togs.Count)
                {
                    Vector3 desScaleOld = desScale - (desScale - initScale) * animationCurve.Evaluate(Time.time);
                    Vector3 desScaleNow = initScale + (desScale - initScale) * animationCurve.Evaluate(Time.time);
                    togs[oldPageindex].transform.GetComponent<RectTransform>().localScale = desScaleOld;
                    togs[prevPageIndex].transform.GetComponent<RectTransform>().localScale = desScaleNow;
                }
            }
        }
    }

    private void UpdateView()
    {
        currentViewRect = mRectTransform.rect;
        GridLayoutGroup scrollRectGridLayout = mScrollRect.content.GetComponent<GridLayoutGroup>();
        // Pads half the leftover size on each side so one cell sits centred; a 1000-wide view with
        // 600-wide cells gets 200 on the left and right.
        int paddingX = Mathf.RoundToInt((currentViewRect.width - scrollRectGridLayout.cellSize.x) / 2);
        int paddingY = Mathf.RoundToInt((currentViewRect.height - scrollRectGridLayout.cellSize.y) / 2);
        scrollRectGridLayout.padding = new RectOffset(paddingX, paddingX, paddingY, paddingY);
    }

    /// <summary>
    /// New toggles are built only when there are fewer than backgrounds, one for each background
    /// past the existing ones. Later calls with the same or fewer backgrounds reuse the existing
    /// toggles without changing their images.
    /// </summary>
    public void SetInvitePic(System.Collections.Generic.List<DataBg> listBg)
    {
        if (togs.Count < listBg.Count)
        {
            for (int i = togs.Count; i < listBg.Count; i++)
            {
                var newTog = Instantiate(picBase);
                newTog.gameObject.SetActive(true);
                newTog.transform.SetParent(picBase.transform.parent);
                // The clone takes the template's scale; during a snap LateUpdate then rescales it
                // between 0.9 and 1.
                newTog.transform.localScale = picBase.transform.localScale;
                newTog.isOn = false;
                togs.Add(newTog);
                newTog.transform.GetComponent<CL.AsyncSpriteLoader>().SpriteName = listBg[i].thumb;

                newTog.transform.Find("HeadIcon").GetComponent<CL.AsyncSpriteLoader>().SpriteName = ModelUser.Instance.UserHeadImg;
                newTog.transform.Find("QrIcon").GetComponent<CL.AsyncSpriteLoader>().SpriteName = ModelUser.Instance.MyShareLink;
            }
        }

        if (togs.Count > 0)
        {
            // The first toggle is turned on and set to full scale on every call, whatever page is
            // currently shown.
            togs[0].isOn = true;
            togs[0].transform.GetComponent<RectTransform>().localScale = desScale;
        }
    }

}
