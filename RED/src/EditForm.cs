/*
 * Shows a fixed dialog for editing one show's season, episode, HD flag, search text and bypass
 * flag. The caller passes the current values to the constructor and reads them back through the
 * properties after Save sets DialogResult.OK. On load the counters are filled, then the show guide
 * from TVDAL limits the season and episode maximums unless bypass is checked. Changing the season
 * or toggling bypass recomputes those maximums from the cached _showInfo.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TVRageDAL;

namespace RED
{
    public partial class EditForm : Form
    {
        private readonly string _showName;
        private readonly string _airDate;
        private string _season;
        private string _episode;
        private bool _isHd;
        private string _searchParam;
        private bool _futureEpisode;
        private TVDAL _tvdal;
        private ShowInformation _showInfo;
        /// <summary>
        /// Starts at 999, the counters' open maximum, so unchecking bypass when the guide gave no
        /// episodes puts back 999.
        /// </summary>
        private int _largestSeason = 999;

        public string ShowName { get { return _showName; } }
        public string AirDate { get { return _airDate; } }
        /// <summary>
        /// Season and Episode hold numeric strings, because Load parses them with int.Parse.
        /// </summary>
        public string Season { get { return _season; } }
        public string Episode { get { return _episode; } }
        public bool IsHd { get { return _isHd; } }
        public string SearchParam { get { return _searchParam; } }
        public bool FutureEpisode { get { return _futureEpisode; } }
        
        public EditForm()
        {
            InitializeComponent();
        }

        public EditForm(string showName, string airDate, string season, string episode, bool isHd, string searchParam, bool futureEpisode)
        {
            InitializeComponent();

            _showName = showName;
            _airDate = airDate;
            _season = season;
            _episode = episode;
            _isHd = isHd;
            _searchParam = searchParam;
            _futureEpisode = futureEpisode;
        }
        
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The fields change only on Save, so after Cancel the properties still return the
            // constructor values.
            _season = seasonCounter.Value.ToString();
            _episode = episodeCounter.Value.ToString();
            _isHd = hdCheckbox.Checked;
            _searchParam = searchTextbox.Text;
            _futureEpisode = bypassCheckbox.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void EditForm_Load(object sender, EventArgs e)
        {
            _tvdal = new TVDAL();

            showNameLabel.Text = _showName;
            airDateLabel.Text = _airDate;
            searchTextbox.Text = _searchParam;

            seasonCounter.Minimum = 1;
            episodeCounter.Minimum = 1;

            seasonCounter.Maximum = 999;
            episodeCounter.Maximum = 999;

            // Setting Value outside 1..999 throws, so the passed season and episode must lie in
            // that range.
            seasonCounter.Value = int.Parse(_season);
            episodeCounter.Value = int.Parse(_episode);

            hdCheckbox.Checked = _isHd;
            bypassCheckbox.Checked = _futureEpisode;

            // Fetched after the values are set, so seasonCounter_ValueChanged cannot narrow the
            // episode maximum below the given episode while they are set.
            _showInfo = _tvdal.GetShowInfo(_showName, true, true);

            int currentSeasonEpisodeCount = 0;

            if (_showInfo != null && _showInfo.Episodes != null && _showInfo.Episodes.Length > 0)
            {
                var episodes = _showInfo.Episodes.Where(item => item != null);

                foreach (var episode in episodes)
                {
                    // Counts the guide's episodes in the passed season; for example, a guide with
                    // seasons 1, 1, 2 and season "1" gives 2.
                    if (int.Parse(episode.Season) == int.Parse(_season))
                        currentSeasonEpisodeCount++;

                    // Overwritten for each episode, so it ends as the season of the last non-null
                    // episode in guide order.
                    _largestSeason = int.Parse(episode.Season);
                }

                // Narrows the counters only without bypass, so a future episode keeps its values;
                // NumericUpDown clamps a stored value that is above the new Maximum.
                if (!bypassCheckbox.Checked)
                {
                    seasonCounter.Maximum = _largestSeason;
                    // At least 1, so a season with no episodes in the guide keeps Minimum 1.
                    episodeCounter.Maximum = Math.Max(currentSeasonEpisodeCount, 1);
                }
            }
        }

        private void seasonCounter_ValueChanged(object sender, EventArgs e)
        {
            if (_showInfo != null && _showInfo.Episodes != null && _showInfo.Episodes.Length > 0)
            {
                // Skips null entries as Load does; for example, season 2 in a guide with seasons
                // 1, 1, 2 gives a count of 1.
                int count = _showInfo.Episodes.Count(item => item != null && int.Parse(item.Season) == seasonCounter.Value);

                episodeCounter.Maximum = bypassCheckbox.Checked ? 999 : Math.Max(count, 1);
            }
        }

        private void bypassCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (bypassCheckbox.Checked)
            {
                seasonCounter.Maximum = 999;
                episodeCounter.Maximum = 999;
            }
            else
            {
                // Unchecking puts back the guide limits: the largest season, then the picked
                // season's episode count.
                seasonCounter.Maximum = _largestSeason;
                // Reuses the season handler so the episode maximum follows the current season,
                // even when the new season maximum did not change the value and no ValueChanged
                // fired.
                seasonCounter_ValueChanged(sender, e);
            }
        }
    }
}
