using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObjectiveListBoxControl;
using RED;
using ShowDisplayElementControl;
using Xunit;

namespace Tests
{
    // RED's windows, against the stand-in server.
    [Collection("UI")]
    public class REDTests
    {
        public REDTests()
        {
            // xUnit creates a new instance for each test, so the server is started before every
            // test.
            StandIn.Start();
        }

        static T Get<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls by Name and takes the first; this throws if there is no
            // such control or it has another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Press(Form form, string button)
        {
            // PerformClick runs the Click handlers before returning, so for a button that opens a
            // dialog it returns only after the dialog closes.
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Presses the button, and answers the modal dialog that it opens.
        /// </summary>
        static void Press(Form form, string button, Action<Form> answer)
        {
            bool answered = false;
            // This is the WinForms Timer, whose Tick runs on the UI thread; ShowDialog keeps
            // pumping messages, so it ticks while the dialog is open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The first open form that is modal is taken to be the dialog the button opened.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Stopped before answering, so a later tick cannot answer a second time.
                timer.Stop();
                answered = true;
                answer(dialog);
            };
            timer.Start();
            Press(form, button);
            timer.Dispose();
            // Fails the test if no modal form was seen while the button's handlers ran.
            Assert.True(answered);
        }

        static string[] Tiles(Form form)
        {
            // Each tile as "ShowName SeasonxEpisode AirDate", e.g. "Lost Worlds 1x1 01/Apr/2010",
            // in list order.
            return Get<ObjectiveListBox>(form, "showList").Items.Cast<ShowDisplayElement>()
                .Select(t => t.ShowName + " " + t.Season + "x" + t.Episode + " " + t.AirDate).ToArray();
        }

        static ShowDisplayElement Select(Form form, string showName)
        {
            var tile = Get<ObjectiveListBox>(form, "showList").Items.Cast<ShowDisplayElement>().Single(t => t.ShowName == showName);
            // Clicks the tile's first child, which selects the whole tile, as in
            // ObjectiveListBoxTests.
            ObjectiveListBoxTests.Click(tile.Controls[0]);
            Assert.True(tile.Selected);
            return tile;
        }

        [Fact]
        public void MainWindowAddsSearchesEditsRemovesAndKeepsShows()
        {
            // File.Delete does nothing if the file is missing; either way, the form starts with no
            // saved tiles.
            File.Delete(Path.Combine(Application.UserAppDataPath, "shows.dat"));
            var form = new MainForm();
            form.Show();
            Get<TextBox>(form, "showTextbox").Text = "lost";
            Press(form, "addButton");
            Get<TextBox>(form, "showTextbox").Text = "no such show";
            Press(form, "addButton", dialog => dialog.Close());
            Get<TextBox>(form, "showTextbox").Text = "harbour";
            Press(form, "addButton");
            // Harbour Lights (05/Jan/2008) comes first although it was added second, because the
            // list sorts by air date.
            Assert.Equal(new[] { "Harbour Lights 1x1 05/Jan/2008", "Lost Worlds 1x1 01/Apr/2010" }, Tiles(form));

            ShowDisplayElement lost = Select(form, "Lost Worlds");
            Press(form, "searchButton");
            Assert.Equal(2, lost.RsResults.Length);
            // Colours are compared by ToArgb, since Color equality also checks whether a colour is
            // a named one.
            Assert.Equal(System.Drawing.Color.Green.ToArgb(), lost.Icon.ToArgb());
            Assert.Equal("Lost.Worlds.S01E01.HDTV.XviD.avi (350 MB)", Get<ListBox>(form, "resultsList").Items[0]);

            ShowDisplayElement harbour = Select(form, "Harbour Lights");
            Assert.False(lost.Selected);
            Press(form, "editButton", dialog =>
            {
                Get<NumericUpDown>(dialog, "seasonCounter").Value = 3;
                Get<NumericUpDown>(dialog, "episodeCounter").Value = 3;
                Press(dialog, "saveButton");
            });
            // The edit moves Harbour Lights to 3x3, dated 16/Oct/2010, which now sorts after Lost
            // Worlds.
            Assert.Equal(new[] { "Lost Worlds 1x1 01/Apr/2010", "Harbour Lights 3x3 16/Oct/2010" }, Tiles(form));
            Press(form, "searchButton");
            // There are no hits for Harbour Lights 3x3, so RsResults is null, the icon turns red
            // and one message line is shown.
            Assert.Null(harbour.RsResults);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), harbour.Icon.ToArgb());
            Assert.Equal(new object[] { "No files were found." }, Get<ListBox>(form, "resultsList").Items.Cast<object>());

            Select(form, "Lost Worlds");
            Press(form, "removeButton");
            // Closing writes shows.dat, and the new form reads it when shown, so only the edited
            // Harbour Lights tile remains.
            form.Close();
            form = new MainForm();
            form.Show();
            Assert.Equal(new[] { "Harbour Lights 3x3 16/Oct/2010" }, Tiles(form));
            form.Close();
        }

        [Fact]
        public void EditFormLimitsTheCountersByTheGuideAndSaveHandsBackTheValues()
        {
            var form = new EditForm("Harbour Lights", "05/Jan/2008", "1", "2", false, "harbour", false);
            form.Show();
            NumericUpDown season = Get<NumericUpDown>(form, "seasonCounter"), episode = Get<NumericUpDown>(form, "episodeCounter");
            // The maxima follow the guide data: three seasons, with four episodes in season 1.
            Assert.Equal(new object[] { "Harbour Lights", "05/Jan/2008", "harbour", 1m, 2m, 3m, 4m },
                new object[] { Get<Label>(form, "showNameLabel").Text, Get<Label>(form, "airDateLabel").Text, Get<TextBox>(form, "searchTextbox").Text,
                    season.Value, episode.Value, season.Maximum, episode.Maximum });
            season.Value = 2;
            // Season 2 has two episodes in the guide, so the episode limit drops to 2.
            Assert.Equal(2, episode.Maximum);
            Get<CheckBox>(form, "bypassCheckbox").Checked = true;
            // The bypass box lifts both limits to 999, so values past the guide can be entered.
            Assert.Equal(new[] { 999m, 999m }, new[] { season.Maximum, episode.Maximum });
            season.Value = 7;
            episode.Value = 12;
            Get<CheckBox>(form, "hdCheckbox").Checked = true;
            Get<TextBox>(form, "searchTextbox").Text = "harbour lights";
            Press(form, "saveButton");
            // Save sets DialogResult to OK and hands back season and episode as strings;
            // FutureEpisode comes back true because bypass was checked.
            Assert.Equal(new object[] { DialogResult.OK, "7", "12", true, "harbour lights", true },
                new object[] { form.DialogResult, form.Season, form.Episode, form.IsHd, form.SearchParam, form.FutureEpisode });
        }

        [Fact]
        public void EditFormCancelHandsBackWhatItWasGiven()
        {
            // A future episode, past the guide's five episodes of season 2, keeps its values.
            var form = new EditForm("Lost Worlds", "01/Apr/2010", "2", "7", true, "lost", true);
            form.Show();
            Assert.Equal(new[] { 2m, 7m }, new[] { Get<NumericUpDown>(form, "seasonCounter").Value, Get<NumericUpDown>(form, "episodeCounter").Value });
            Get<NumericUpDown>(form, "seasonCounter").Value = 1;
            Get<TextBox>(form, "searchTextbox").Text = "other";
            Press(form, "cancelButton");
            // Cancel hands back the constructor's values and ignores the changes to the counter
            // and the text box.
            Assert.Equal(new object[] { DialogResult.Cancel, "2", "7", true, "lost", true },
                new object[] { form.DialogResult, form.Season, form.Episode, form.IsHd, form.SearchParam, form.FutureEpisode });
        }
    }
}
