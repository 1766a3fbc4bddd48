/*
 * Exercises PageControl's page stack with two test pages: NavTestPageA carries a ButtonForPages
 * aimed at NavTestPageB's type. start creates a control whose first page is an A. The tests click
 * through the protected On... methods by reflection, then check CurrentPage and PageStack. The
 * tests expect a click to create a B and push it, and a second click to reuse that B. They also
 * expect a cancelling SettingPage handler to stop the change. Clicking the breadcrumb's first item
 * should return to A, dropping B and disposing it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GEAP.Controls.Improved;
using Xunit;

namespace GEAP.Tests
{
    public class NavTestPageA : Page
    {
        public NavTestPageA(string title, string shortTitle, PageControl pageControl) : base(title, shortTitle, pageControl)
        {
            // The button names a page type rather than an instance; the tests expect a click to
            // build a NavTestPageB through that type.
            Controls.Add(Button = new ButtonForPages { PageChangeType = typeof(NavTestPageB) });
        }

        public ButtonForPages Button { get; }
    }

    public class NavTestPageB : Page
    {
        public NavTestPageB(string title, string shortTitle, PageControl pageControl) : base(title, shortTitle, pageControl) { }
    }

    public class NavigationTests
    {
        // Clicks go through the controls' On... methods as a user's would (the button's page may not be shown any more,
        // and Mono's PerformClick of a tool strip item does not raise ItemClicked).
        private static void raise(object control, Type declaring, string onEvent, EventArgs args)
            => declaring.GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });

        /// <summary>
        /// OnClick is declared on Control, so it is looked up there. Invoking the MethodInfo still
        /// dispatches to any override on the button.
        /// </summary>
        private static void click(Control button) => raise(button, typeof(Control), "OnClick", EventArgs.Empty);

        private static (PageControl control, NavTestPageA first) start()
        {
            var control = new PageControl();
            var first = new NavTestPageA("First", "First", control);
            // After SetPage, the first page is the only entry on the stack.
            control.SetPage(first);
            return (control, first);
        }

        [Fact]
        public void AClickCreatesAndShowsThePageOfItsTypeAndASecondClickReusesIt()
        {
            var (control, first) = start();
            using (control)
            {
                click(first.Button);
                // The first click adds B, so the stack holds two pages.
                var second = Assert.IsType<NavTestPageB>(control.CurrentPage);
                Assert.Equal(2, control.PageStack.Count);

                // A second click with the same type shows the same B instance and does not push
                // another page.
                click(first.Button);
                Assert.Same(second, control.CurrentPage);
                Assert.Equal(2, control.PageStack.Count);
            }
        }

        [Fact]
        public void ASettingPageHandlerThatCancelsStopsTheChange()
        {
            var (control, first) = start();
            using (control)
            {
                // Setting Cancel in SettingPage leaves A current and the stack with its single
                // entry.
                first.Button.SettingPage += (s, e) => e.Cancel = true;
                click(first.Button);
                Assert.Same(first, control.CurrentPage);
                Assert.Single(control.PageStack);
            }
        }

        [Fact]
        public void TheBreadcrumbGoesBackAndDropsThePagesAfter()
        {
            var (control, first) = start();
            using (control)
            {
                click(first.Button);
                var second = control.CurrentPage;

                // Find with false searches only the control's direct children; Single fails if the
                // breadcrumb strip is missing or duplicated.
                var breadcrumb = (ToolStrip)control.Controls.Find("toolStripPagesStack", false).Single();
                // Item 0 stands for the first page. Clicking it is expected to go back to A, pop B
                // and dispose it.
                raise(breadcrumb, typeof(ToolStrip), "OnItemClicked", new ToolStripItemClickedEventArgs(breadcrumb.Items[0]));

                Assert.Same(first, control.CurrentPage);
                Assert.Single(control.PageStack);
                Assert.True(second.IsDisposed);
            }
        }
    }
}
