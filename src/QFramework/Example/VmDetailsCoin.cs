/*
 * View model for UiDetailsCoin: its list and title, paging defaults, and a type that picks each
 * row's count field.
 */
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;

namespace QFramework.Example {
    public class VmDetailsCoin : VmBase {
        public int MaxPage;
        public int page = 1;
        public int size = 24;
        public VmList mList = new VmList();

        public int type;

        public VmString TxtTitle = new VmString();

    }
}
