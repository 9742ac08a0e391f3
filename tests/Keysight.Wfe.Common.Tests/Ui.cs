/*
 * Test helpers that put controls on a shown form and call their protected input methods by
 * reflection, so tests can drive keys and window messages the way a running form would. Send and
 * Key both go through Call. Parallel test runs are turned off for the whole assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Keysight.Wfe.Common.Tests
{
    /// <summary>
    /// Shown forms to host controls, and the protected input methods that a real form calls.
    /// </summary>
    static class Ui
    {
        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            // Pumps pending messages so that handles exist and layout has run before a test
            // touches the controls.
            Application.DoEvents();
            return form;
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Takes the first instance method with this name and argument count, so overloads with
            // equal counts are not told apart, and no match throws.
            MethodInfo method = target.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception so tests see the control's own exception, not the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        public static void Send(Control control, int msg, int lParam)
        {
            Call(control, "WndProc", Message.Create(control.Handle, msg, IntPtr.Zero, (IntPtr)lParam));
        }

        public static void Key(Control control, Keys key)
        {
            Call(control, "OnKeyDown", new KeyEventArgs(key));
        }
    }
}
