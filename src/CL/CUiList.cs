using System.Collections.Generic;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace CL
{
    /// <summary>
    /// List view: one row per view model of ListVm, cloned from the row template (the first child,
    /// kept hidden). Each row is bound once to its view model; rows of disabled view models are
    /// hidden, because the view-model pool of VmList never shrinks.
    /// </summary>
    public class CUiList : MonoBehaviour
    {
        private GameObject mTemplate;
        private readonly List<VmBase> mRowVms = new List<VmBase>();
        private readonly List<GameObject> mRows = new List<GameObject>();
        private bool mMove2End;

        /// <summary>
        /// Set through the binding each time the list raises a change; rows are kept for the view
        /// models that stay at the same place and made for the new ones.
        /// </summary>
        public List<VmBase> ListVm
        {
            get { return mRowVms; }
            set
            {
                if (!FindTemplate()) return;
                var list = value ?? new List<VmBase>();
                int keep = 0;
                while (keep < list.Count && keep < mRowVms.Count && mRowVms[keep] == list[keep]) keep++;
                for (int i = mRows.Count - 1; i >= keep; i--)
                {
                    mRows[i].SetActive(false);
                    Destroy(mRows[i]);
                    mRows.RemoveAt(i);
                    mRowVms.RemoveAt(i);
                }
                for (int i = keep; i < list.Count; i++)
                {
                    var row = Instantiate(mTemplate, transform);
                    row.SetActive(true);
                    var item = row.GetComponent<QFramework.UIElement>();
                    if (item != null) item.BindVm(list[i]);
                    else Debug.LogError(string.Format("CUiList {0}: the row template has no UIElement", name));
                    mRows.Add(row);
                    mRowVms.Add(list[i]);
                }
                for (int i = 0; i < mRows.Count; i++)
                {
                    mRows[i].SetActive(mRowVms[i] != null && mRowVms[i].IsEnable);
                }
                TypeEventSystem.Send(new EventUiListRefesh());
            }
        }

        /// <summary>
        /// True scrolls the ScrollRect holding the list, if any, to its end.
        /// </summary>
        public bool Move2End
        {
            get { return mMove2End; }
            set
            {
                mMove2End = value;
                if (!value) return;
                for (var t = transform; t != null; t = t.parent)
                {
                    var scroll = t.GetComponent<ScrollRect>();
                    if (scroll != null)
                    {
                        scroll.verticalNormalizedPosition = 0;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first child as the row template once, and hides it.
        /// </summary>
        private bool FindTemplate()
        {
            if (mTemplate == null)
            {
                if (transform.childCount == 0)
                {
                    Debug.LogError(string.Format("CUiList {0}: no row template (first child)", name));
                    return false;
                }
                mTemplate = transform.GetChild(0).gameObject;
            }
            mTemplate.SetActive(false);
            return true;
        }
    }
}
