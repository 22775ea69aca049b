/*
 * Shows one episode entry as a bordered panel with a show name, a season and episode line, an air
 * date and a coloured marker. ShowName, AirDate and Icon read and write the child controls
 * directly. Season and Episode live in fields and reach the screen only when
 * UpdateSeasonEpisodeLabel runs, which both filling constructors do last. Setting Selected to true
 * notifies subscribers. Clone and the serialization pair copy the shown values plus the search
 * name and the HD and future flags, but serialization leaves out Icon and RsResults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using FilesTubeDAL;

namespace ShowDisplayElementControl
{
    /// <summary>
    /// Handlers receive the element that was just marked selected.
    /// </summary>
    public delegate void ShowDisplayElementSelected(ShowDisplayElement sde);

    [Serializable()]
    public partial class ShowDisplayElement : UserControl, ICloneable, ISerializable
    {
        public event ShowDisplayElementSelected OnShowDisplayElementSelected;

        #region attributes

        private bool _selected;
        private string _season;
        private string _episode;
        private RSResult[] _rsresults;
        private bool _ishd;
        private string _searchName;
        private bool _futureEpisode;

        #endregion
        #region properties

        public string ShowName
        {
            get { return lbShowName.Text; }
            set { lbShowName.Text = value; }
        }

        public string SearchName
        {
            get { return _searchName; }
            set { _searchName = value; }
        }

        /// <summary>
        /// Changing Season or Episode after construction leaves the label showing old values until
        /// UpdateSeasonEpisodeLabel is called.
        /// </summary>
        public string Season
        {
            get { return _season; }
            set { _season = value; }
        }

        public string Episode
        {
            get { return _episode; }
            set { _episode = value; }
        }

        public string AirDate
        {
            get { return lbAirDate.Text; }
            set { lbAirDate.Text = value; }
        }

        /// <summary>
        /// Serialization does not write this colour, so a deserialized element keeps the panel's
        /// designer colour.
        /// </summary>
        public Color Icon
        {
            get { return pnIcon.BackColor; }
            set { pnIcon.BackColor = value; }
        }

        public RSResult[] RsResults
        {
            get { return _rsresults; }
            set { _rsresults = value; }
        }

        public bool IsHd
        {
            get { return _ishd; }
            set { _ishd = value; }
        }

        public bool FutureEpisode
        {
            get { return _futureEpisode; }
            set { _futureEpisode = value; }
        }

        #endregion
        #region constructors

        public ShowDisplayElement()
        {
            InitializeComponent();
        }

        public ShowDisplayElement(string showName, string searchName, string season, string episode, bool isHd, string airDate, Color icon, bool futureEpisode)
        {
            InitializeComponent();
            ShowName = showName;
            SearchName = searchName;
            Season = season;
            Episode = episode;
            IsHd = isHd;
            AirDate = airDate;
            Icon = icon;
            FutureEpisode = futureEpisode;
            UpdateSeasonEpisodeLabel();
        }


        // Serialization
        public ShowDisplayElement(SerializationInfo info, StreamingContext ctxt)
        {
            // Key names here must match those written in GetObjectData, including the lower-case
            // "isHD"; GetValue throws if a key is absent.
            InitializeComponent();
            ShowName = (string)info.GetValue("ShowName", typeof(string));
            SearchName = (string)info.GetValue("SearchName", typeof(string));
            Season = (string)info.GetValue("Season", typeof(string));
            Episode = (string)info.GetValue("Episode", typeof(string));
            IsHd = (bool)info.GetValue("isHD", typeof(bool));
            AirDate = (string)info.GetValue("AirDate", typeof(string));
            FutureEpisode = (bool)info.GetValue("FutureEpisode", typeof(bool));
            UpdateSeasonEpisodeLabel();
        }


        #endregion
        #region selected

        private Color _selectedColor = Color.FromKnownColor(KnownColor.ActiveCaption);

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set { _selectedColor = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            // Raises the event on every assignment of true, even when the element is already
            // selected; assigning false notifies no one.
            set 
            { 
                _selected = value;
                if (_selected && OnShowDisplayElementSelected != null)
                {
                    OnShowDisplayElementSelected(this);
                }
            }
        }

        #endregion
        #region deep clone

        public object Clone()
        {
            ShowDisplayElement sde = new ShowDisplayElement(lbShowName.Text, 
                _searchName,
                _season,
                _episode, 
                _ishd,
                lbAirDate.Text,
                pnIcon.BackColor,
                _futureEpisode);
            // Arrays are reference types, so the clone shares this RSResult array rather than
            // getting its own copy; Selected and SelectedColor are not carried over.
            sde._rsresults = _rsresults;
            sde.Tag = this.Tag;
            return sde;
        }

        #endregion
        #region serialisation

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShowName", ShowName);
            info.AddValue("SearchName", SearchName);
            info.AddValue("Season", Season);
            info.AddValue("Episode", Episode);
            info.AddValue("isHD", IsHd);
            info.AddValue("AirDate", AirDate);
            info.AddValue("FutureEpisode", FutureEpisode);
        }

        #endregion
        #region interface METHODS

        public void UpdateSeasonEpisodeLabel()
        {
            // For example, season "3" and episode "7" give "Season 3, Episode 7"; null fields
            // concatenate as empty text, giving "Season , Episode ".
            this.lbSeasonEpisode.Text = "Season " + this._season + ", Episode " + this._episode;
        }

        #endregion
    }
}
