/*
 * View model for UiDetailsSpeed: the list it binds, plus paging defaults of page 1 and size 24.
 */
using Loxodon.Framework.ViewModels;
using QFramework;
using QFramework.Example;

namespace QFramework.Example {
    public class VmDetailsSpeed : VmBase {
        public int MaxPage;
        public int page = 1;
        public int size = 24;
        public VmList mList = new VmList();
    }
}
