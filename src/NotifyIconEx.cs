namespace Kuru2
{
    using System;
    using System.Windows.Forms;

    // The notification-area icon helper; FormSet uses only GetTarget.
    public class NotifyIconEx
    {
        private static Control target;

        /// <summary>
        /// The hidden window that owns the help window, created once with its handle.
        /// </summary>
        public static object GetTarget()
        {
            if (target == null)
            {
                target = new Control();
                IntPtr handle = target.Handle;
            }
            return target;
        }
    }
}
