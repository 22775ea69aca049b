/*
 * Keeps a sorted list of show tiles and acts on whichever tile is selected. Add looks up the typed
 * name through _tvdal and adds a tile for episode 1x1 of the first match. Edit copies EditForm's
 * answers back onto the tile, looks the air date up again and re-sorts. Search asks _rsdal for
 * files matching the tile's SxxEyy phrase and lists them. The tiles go to shows.dat with
 * BinaryFormatter when the form closes and come back when it is next shown. The list's selected
 * and deselected events set each tile's Selected flag and highlight.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using FilesTubeDAL;
using ShowDisplayElementControl;
using TVRageDAL;

namespace RED
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Episode lookups go through _tvdal and file searches through _rsdal; both live as long as
        /// the form.
        /// </summary>
        private readonly TVDAL _tvdal = new TVDAL();
        private readonly RSDAL _rsdal = new RSDAL();
        /// <summary>
        /// Written by MainForm_FormClosing and read by MainForm_Shown; UserAppDataPath is a
        /// per-user folder that WinForms names after company, product and version.
        /// </summary>
        private readonly string _tilesFile = Path.Combine(Application.UserAppDataPath, "shows.dat");

        public MainForm()
        {
            InitializeComponent();
            // Keeps the tiles ordered by air date, with "TBA" last; editButton_Click assigns this
            // same comparer again to re-sort.
            showList.Comparer = new ItemComparerByDate();
        }

        private ShowDisplayElement SelectedTile
        {
            // Null when nothing is selected or the selected control is not a tile; every button
            // handler returns early on null.
            get { return showList.CurrentSelected as ShowDisplayElement; }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Restored once the window is shown, since the list lays nothing out while it is hidden.
            if (!File.Exists(_tilesFile))
                return;
            using (var stream = File.OpenRead(_tilesFile))
            {
                // The file holds one tile array, as written on closing; each showList.Add selects
                // the new tile, so the last tile restored ends up selected.
                foreach (var tile in (ShowDisplayElement[])new BinaryFormatter().Deserialize(stream))
                    showList.Add(tile);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // File.Create replaces any earlier file, so the saved tiles are exactly those in the
            // list at closing.
            using (var stream = File.Create(_tilesFile))
            {
                // The cast expects every list item to be a ShowDisplayElement.
                new BinaryFormatter().Serialize(stream, showList.Items.Cast<ShowDisplayElement>().ToArray());
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            string name = showTextbox.Text;
            // Only an empty box is ignored; text of only spaces still goes to the search.
            if (name == "")
                return;
            ShowInformation[] shows = _tvdal.SearchShows(name);
            if (shows == null)
            {
                MessageBox.Show(this, "No show was found for \"" + name + "\".", "RED");
                return;
            }
            // Only the first match is used; if its episode 1x1 is not found, the tile's date is
            // "TBA".
            EpisodeInformation first = _tvdal.GetEpisodeInfo(shows[0].Name, "1", "1");
            // The tile starts at season "1", episode "1", not HD, not a future episode, with a
            // gray icon until a search turns it green or red.
            showList.Add(new ShowDisplayElement(shows[0].Name, shows[0].SearchName, "1", "1", false,
                                                first != null ? first.AirDate : "TBA", Color.Gray, false));
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            ShowDisplayElement tile = SelectedTile;
            if (tile == null)
                return;
            using (var editForm = new EditForm(tile.ShowName, tile.AirDate, tile.Season, tile.Episode, tile.IsHd, tile.SearchName, tile.FutureEpisode))
            {
                // Any result other than OK leaves the tile as it was.
                if (editForm.ShowDialog(this) != DialogResult.OK)
                    return;
                tile.Season = editForm.Season;
                tile.Episode = editForm.Episode;
                tile.IsHd = editForm.IsHd;
                tile.SearchName = editForm.SearchParam;
                tile.FutureEpisode = editForm.FutureEpisode;
            }
            // The label then reads like "Season 3, Episode 3" for the new values.
            tile.UpdateSeasonEpisodeLabel();
            // The date is looked up for the new episode; in the tests, Harbour Lights 3x3 gives
            // 16/Oct/2010, and a missing episode gives "TBA".
            EpisodeInformation episode = _tvdal.GetEpisodeInfo(tile.ShowName, tile.Season, tile.Episode);
            tile.AirDate = episode != null ? episode.AirDate : "TBA";
            // Setting the comparer again sorts the tiles by their new dates.
            showList.Comparer = showList.Comparer;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            ShowDisplayElement tile = SelectedTile;
            if (tile == null)
                return;
            // Example: search name "Lost Worlds", season "1", episode "1" gives "Lost Worlds
            // S01E01". int.Parse throws if Season or Episode is not a number, and numbers above 99
            // print in full.
            RSResult[] results = _rsdal.GetSearchResults(tile.SearchName + " S" + int.Parse(tile.Season).ToString("00")
                                                         + "E" + int.Parse(tile.Episode).ToString("00"));
            // Null results, from no hits or a failed download, turn the icon red and show one
            // message line.
            tile.RsResults = results;
            tile.Icon = results != null ? Color.Green : Color.Red;
            resultsList.Items.Clear();
            if (results == null)
                resultsList.Items.Add("No files were found.");
            else
                foreach (RSResult result in results)
                    resultsList.Items.Add(result.Name + "." + result.Extension + " (" + result.Size + ")");
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            ShowDisplayElement tile = SelectedTile;
            if (tile == null)
                return;
            // Afterwards the selection is set to none, so SelectedTile gives null until another
            // tile is picked.
            showList.Remove(tile);
            showList.CurrentSelected = null;
        }

        private void showList_OnControlSelected(Control c)
        {
            var tile = (ShowDisplayElement)c;
            // Setting Selected to true raises the tile's OnShowDisplayElementSelected event, as
            // the tile tests show.
            tile.Selected = true;
            tile.BackColor = tile.SelectedColor;
        }

        private void showList_OnControlDeselected(Control c)
        {
            // Nothing was selected before the first selection.
            var tile = c as ShowDisplayElement;
            if (tile == null)
                return;
            tile.Selected = false;
            // Transparent undoes the SelectedColor highlight set in showList_OnControlSelected.
            tile.BackColor = Color.Transparent;
        }
    }
}
