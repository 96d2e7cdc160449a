using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ApplicationTools;
using ApplicationTools.Controls.Filters;
using ApplicationTools.Data;
using ApplicationTools.Properties;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>EntityFilterControl over a data session, hosted in the main form as the example hosts it.</summary>
    public class EntityFilterControlTests
    {
        static ApplicationDataSession NewSession(bool loaded)
        {
            ApplicationDataSession session = new ApplicationDataSession();
            session.Projects.AddRange(new[] { "P1", "P2" });
            session.Layers.Add("L1");
            session.Boxes.Add("B1");
            session.Systems.AddRange(new[] { "S1", "S2", "S3" });
            session.isLoaded = loaded;
            MainApplicationForm.DataSession = session;
            return session;
        }

        static EntityFilterControl NewFilter(MainApplicationForm form = null)
        {
            EntityFilterControl filter = new EntityFilterControl();
            if (form != null) form.Controls.Add(filter);
            filter.PopulateFilterViews();
            return filter;
        }

        static TabControl Tabs(EntityFilterControl filter) => filter.Controls.OfType<TabControl>().Single();

        static string[] Nodes(EntityFilterControl filter, string tab) =>
            Tabs(filter).TabPages.Cast<TabPage>().Single(p => p.Text == tab).Controls.OfType<TreeView>().Single()
                .Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheFourViewsListTheSessionsEntitiesOnceItIsLoaded(bool loaded)
        {
            ApplicationDataSession session = NewSession(loaded);
            EntityFilterControl filter = NewFilter();
            Assert.Equal(loaded ? session.Projects : new string[0], Nodes(filter, "Project Tree"));
            Assert.Equal(loaded ? session.Layers : new string[0], Nodes(filter, "Layer Tree"));
            Assert.Equal(loaded ? session.Boxes : new string[0], Nodes(filter, "Boxer Tree"));
            Assert.Equal(loaded ? session.Systems : new string[0], Nodes(filter, "System Tree"));
        }

        [Fact]
        public void AChosenTabIsKeptInTheSessionAndANewControlOpensOnIt()
        {
            ApplicationDataSession session = NewSession(true);
            TabControl tabs = Tabs(NewFilter());
            _ = tabs.Handle; // a tab control raises Selected once its window exists
            tabs.SelectedIndex = 2;
            Assert.Equal("Boxer Tree", session.SelectedViewFilter);
            Assert.Equal("Boxer Tree", Tabs(NewFilter()).SelectedTab.Text);
        }

        [Fact]
        public void F5OnTheMainFormRefreshesTheViews()
        {
            ApplicationDataSession session = NewSession(true);
            EntityFilterControl filter = NewFilter(new MainApplicationForm());
            session.Layers.Add("L2");
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(MainApplicationForm.Instance, new object[] { new KeyEventArgs(Keys.F5) });
            Assert.Equal(new[] { "L1", "L2" }, Nodes(filter, "Layer Tree"));
        }

        [Theory]
        [InlineData("", "System Tree")]
        [InlineData("Map Tree", "Project Tree")]
        public void SelectViewFallsBackToTheBaseViewAndSendsUnknownNamesToTheProjectTree(string stored, string opened)
        {
            ApplicationDataSession session = NewSession(true);
            session.SelectedViewFilter = "Layer Tree";
            EntityFilterControl filter = NewFilter();
            session.SelectedViewFilter = stored;
            Settings.Default.EntityFilterControl_BaseView = "System Tree";
            try
            {
                filter.PopulateFilterViews();
            }
            finally
            {
                Settings.Default.Reload();
            }
            Assert.Equal(opened, Tabs(filter).SelectedTab.Text);
        }
    }
}
