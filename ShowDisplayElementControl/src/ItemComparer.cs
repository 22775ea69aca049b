using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ShowDisplayElementControl
{
    /// <summary>
    /// Orders show tiles by air date, with "TBA" dates placed after all others.
    /// </summary>
    public class ItemComparerByDate : IComparer<Control>
    {
        #region IComparer<Control> Members

        int IComparer<Control>.Compare(Control x, Control y)
        {
            DateTime firstAirDateX = new DateTime();
            DateTime firstAirDateY = new DateTime();
            // Both arguments must be ShowDisplayElement instances, or the casts throw
            // InvalidCastException.
            string strFirstAirDateX = ((ShowDisplayElement)x).AirDate;
            string strFirstAirDateY = ((ShowDisplayElement)y).AirDate;
            char[] separator = new char[] {'/'};
            bool parsedDateX = DateTime.TryParse(strFirstAirDateX, out firstAirDateX);
            bool parsedDateY = DateTime.TryParse(strFirstAirDateY, out firstAirDateY);

            //if their dates could not be parsed, attempt second attempt at parsing them

            if (parsedDateX == false && strFirstAirDateX != "TBA")
            {
                //second attempt at parsing date

                string[] strDateParts = strFirstAirDateX.Split(separator);
                // Split always returns at least one element, even for an empty string, so this
                // branch is the one taken, and a failed retry sets "TBA" there.
                if (strDateParts.Length > 0)
                {
                    //see if day part is between 1 and 31
                    int dayX;
                    // A non-numeric or out-of-range first part is replaced with "01" and the rest
                    // kept, e.g. "??/05/2010" is retried as "01/05/2010"; the retry still uses the
                    // current culture's day/month order.
                    if (!int.TryParse(strDateParts[0], out dayX) || dayX < 1 || dayX > 31)
                    {
                        strDateParts[0] = "01";
                    }

                    //rebuild date string
                    string strReparsedDate = string.Join("/", strDateParts);

                    //retry parsing the rebuilt date
                    bool success = DateTime.TryParse(strReparsedDate, out firstAirDateX);
                    if (!success)
                    {
                        strFirstAirDateX = "TBA";
                    }
                }
                else
                {
                    strFirstAirDateX = "TBA";//just set it to TBA if no date after all
                }
            }

            //compare in y
            if (parsedDateY == false && strFirstAirDateY != "TBA")
            {
                //second attempt at parsing date
                string[] strDateParts = strFirstAirDateY.Split(separator);
                if (strDateParts.Length > 0)
                {
                    //see if day part is between 1 and 31
                    int dayY;
                    if (!int.TryParse(strDateParts[0], out dayY) || dayY < 1 || dayY > 31)
                    {
                        strDateParts[0] = "01";
                    }

                    //rebuild date string
                    string strReparsedDate = string.Join("/", strDateParts);

                    //retry parsing the rebuilt date
                    bool success = DateTime.TryParse(strReparsedDate, out firstAirDateY);
                    if (!success)
                    {
                        strFirstAirDateY = "TBA";
                    }
                }
                else
                {
                    strFirstAirDateY = "TBA";//just set it to TBA if no date after all
                }
            }

            //comparison
            if (strFirstAirDateX == "TBA" && strFirstAirDateY == "TBA")
            {
                // Among "TBA" shows the order falls back to the same culture-sensitive name
                // comparison that ItemComparer uses.
                return string.Compare(((ShowDisplayElement)x).ShowName, ((ShowDisplayElement)y).ShowName);
            }
            else if (strFirstAirDateX == "TBA" && strFirstAirDateY != "TBA")
            {
                // A positive result puts x after y, so shows whose date is "TBA" go last; -1 below
                // is the mirror case.
                return 1;
            }
            else if (strFirstAirDateX != "TBA" && strFirstAirDateY == "TBA")
            {
                return -1;
            }
            else
            {
                return DateTime.Compare(firstAirDateX, firstAirDateY);
            }
        }

        #endregion
    }

    /// <summary>
    /// Orders show tiles alphabetically by ShowName.
    /// </summary>
    public class ItemComparer : IComparer<Control>
    {
        #region IComparer<Control> Members

        int IComparer<Control>.Compare(Control x, Control y)
        {
            return string.Compare(((ShowDisplayElement)x).ShowName, ((ShowDisplayElement)y).ShowName);
        }

        #endregion
    }
}
