/*
 * Keeps one shared Form3, created on first access and again whenever the previous one has been
 * disposed.
 */
namespace UIStock.My
{
    /// <summary>
    /// 窗體的默認實例
    /// </summary>
    internal static class MyProject
    {
        internal static class Forms
        {
            private static Form3 form3;

            /// <summary>
            /// Form3 的默認實例；沒有或已關閉時新建一個
            /// </summary>
            public static Form3 Form3
            {
                get
                {
                    // Closing a form shown with Show disposes it, so the next access builds a new
                    // Form3 instead of returning the disposed one.
                    if (form3 == null || form3.IsDisposed)
                        form3 = new Form3();
                    return form3;
                }
            }
        }
    }
}
