/*
 * Checks whether a week-of-year number falls within a month, or within the part of a month bounded
 * by a hire day and/or a dismissal day. It also counts weeks and days between "yyyy-MM" and
 * "yyyy-MM-dd" strings, read at fixed character positions. Each public check method stores the
 * year, month, the week sought and an Inizio–Fine range in instance fields, sets flags, then calls
 * SettimanaValida. SettimanaValida searches the week list that ConfiguraSettimane builds according
 * to those flags. Because this state lives in fields, calls on one instance must not overlap, and
 * SettimanaDenuncia stays true once set. Week numbers come from Calendar.GetWeekOfYear with Sunday
 * as first day, using the FirstDay rule everywhere except SettimaneLavDom, which uses
 * FirstFourDayWeek.
 */
using System;
using System.Globalization;
using System.Threading;

namespace LANDERIO.Validatore.FENVIRIO
{
    internal class GestoreSettimane
    {
        #region "Privata"

        /// <summary>
        /// Year and month parsed from the last input string; SettimaneAssLice uses them to rebuild
        /// the month's first and last day.
        /// </summary>
        private int Anno;
        private int Mese;
        /// <summary>
        /// Inclusive date range whose weeks the list builders enumerate; the check methods narrow
        /// it to a hire or dismissal day, and QuantiGiorni also overwrites it.
        /// </summary>
        private DateTime Inizio;
        private DateTime Fine;
        /// <summary>
        /// Week number that SettimanaValida searches for.
        /// </summary>
        private int Settimana;
        private int Giorno;
        private DateTime InizioCommessa;

        /// <summary>
        /// Commission start year, month and day, set only by SettimanaLavoratoriDomicilio;
        /// SettimaneLavDom compares AACommessa with Anno.
        /// </summary>
        private int AACommessa;
        private int MMCommessa;
        private int GGCommessa;
        private bool Compatibile;

        /// <summary>
        /// Flags read by ConfiguraSettimane to pick the list builder: SettimanaDenuncia takes
        /// precedence over SettimanaLavDomicilio, and bAssunto and bLicenziato must both be true to
        /// reach SettimaneAssLice.
        /// </summary>
        private bool SettimanaDenuncia;
        private bool SettimanaLavDomicilio;
        private bool bAssunto;
        private bool bLicenziato;

        /// <summary>
        /// Gregorian calendar of the it-IT culture; every GetWeekOfYear call on it passes its own
        /// rule and first day, so the culture's week settings do not change results.
        /// </summary>
        private CultureInfo myCI = new CultureInfo("it-IT");

        #endregion

        #region "Metodi"

        /// <summary>
        /// Returns the week of the year for day Giorno of AnnoMese, taking the year from the first
        /// four characters and the month from the last two, so "2023-03" and "202303" both work.
        /// Weeks start on Sunday and week 1 holds January 1: day 5 with "2023-03" is March 5, 2023,
        /// week 10, since January 1, 2023 was a Sunday.
        /// </summary>
        public int GetIdSettimanabyGG(int Giorno, string AnnoMese)
        {
            string sgiorno = string.Format(Giorno.ToString(), "00");
            string annoMeseCompatto = AnnoMese.Substring(0, 4) + AnnoMese.Substring(AnnoMese.Length - 2, 2);

            var tempCI = Thread.CurrentThread.CurrentCulture;

            try
            {
                // The thread culture is switched to en-US only for this calculation and restored
                // in the finally block, even when the day is invalid for the month and the
                // DateTime constructor throws.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                DateTime day = new DateTime(Convert.ToInt32(annoMeseCompatto.Substring(0, 4)), Convert.ToInt32(annoMeseCompatto.Substring(annoMeseCompatto.Length - 2, 2)), Convert.ToInt32(sgiorno));

                return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(day, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = tempCI;
            }            
        }
        
        /// <summary>
        /// Returns true when IdSettimana is one of the weeks touched by the whole month of AnnoMese
        /// ("yyyy-MM", month at positions 5–6). bAssunto and bLicenziato are not reset here, so if
        /// a prior SettimanaMeseConAssCess call left both true, this check goes through
        /// SettimaneAssLice over the full month.
        /// </summary>
        public bool SettimanaMese(int IdSettimana, string AnnoMese)
        {            
            Settimana = IdSettimana;
            Anno = Convert.ToInt32(AnnoMese.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMese.Substring(5, 2));
            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            SettimanaDenuncia = true;

            Compatibile = SettimanaValida();

            return Compatibile;
        }
        
        /// <summary>
        /// Linear search for Settimana in the list from ConfiguraSettimane; a 0 entry ends the
        /// search, because SettimaneAssLice pads its fixed-size array with zeros. With no flag set,
        /// the list is a single 0 and the result is false.
        /// </summary>
        private bool SettimanaValida()
        {

            int[] myArray;
            int ii = 0;
            bool ritorno = false;

            myArray = ConfiguraSettimane();

            ii = 0;

            while (ii <= myArray.GetUpperBound(0))
            {
                if (myArray[ii] == 0)
                {
                    break;
                }
                if (myArray[ii] == Settimana)
                {
                    ritorno = true;
                    break;
                }
                ii = ii + 1;
            }

            return ritorno;

        }
        
        /// <summary>
        /// With SettimanaDenuncia set, both hire and dismissal flags select SettimaneAssLice and
        /// any other combination selects SettimaneMese. Otherwise SettimanaLavDomicilio selects
        /// SettimaneLavDom. With no flag set, the one-element array holding 0 is returned.
        /// </summary>
        private int[] ConfiguraSettimane()
        {            
            int[] myArray = new int[1];

            if (SettimanaDenuncia)
            {
                if ((bAssunto & bLicenziato))
                {
                    myArray = SettimaneAssLice();
                }
                else
                {
                    myArray = SettimaneMese();
                }
            }
            else if (SettimanaLavDomicilio)
            {
                myArray = SettimaneLavDom();
            }

            return myArray;
        }
        
        /// <summary>
        /// Builds a 7-slot week list, padded with zeros, for a month with both a hire day (Inizio)
        /// and a dismissal day (Fine).
        /// </summary>
        private int[] SettimaneAssLice()            
        {

            int[] myArrayInizio = new int[7];
            int[] myArrayFine = new int[7];
            int[] myArrayRitorno = new int[7];

            int WeekInizio = 0;
            int WeekFine = 0;
            int x = 0;
            int y = 0;

            DateTime wWeekInizio;
            DateTime wWeekFine;
            Calendar myCal = myCI.Calendar;
            bool sDone = false;
            bool sDone1 = false;

            // Dismissal before hire in the same month: the result joins the weeks from the 1st
            // through the dismissal day with the weeks from the hire day through month end. For
            // March 2023 with dismissal on the 10th and hire on the 20th, this gives 9, 10 then
            // 12, 13, leaving week 11 out.
            if (Inizio > Fine)
            {
                //SettimaneMese
                wWeekInizio = new DateTime(Anno, Mese, 1);
                wWeekFine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));
                WeekInizio = myCal.GetWeekOfYear(wWeekInizio, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);

                do
                {
                    myArrayFine[x] = WeekInizio;
                    x += 1;
                    WeekInizio += 1;
                } while (!(WeekInizio > WeekFine));

                //Assunto
                WeekInizio = 0;
                WeekFine = 0;
                x = 0;
                WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(wWeekFine, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);

                do
                {
                    myArrayInizio[x] = WeekInizio;
                    x += 1;
                    WeekInizio += 1;
                } while (!(WeekInizio > WeekFine));

                x = 0;

                // Copies myArrayFine into the result up to its first 0, then resets x and copies
                // myArrayInizio the same way; y keeps advancing, so the second run follows the
                // first.
                do
                {
                    if (!sDone)
                    {
                        if (myArrayFine[x] == 0)
                        {
                            sDone = true;
                            x = 0;
                        }
                        else
                        {
                            myArrayRitorno[y] = myArrayFine[x];
                            x += 1;
                            y += 1;
                        }
                    }
                    else
                    {
                        if (!sDone1)
                        {
                            if (myArrayInizio[x] == 0)
                            {
                                sDone1 = true;
                                x = 0;
                            }
                            else
                            {
                                myArrayRitorno[y] = myArrayInizio[x];
                                x += 1;
                                y += 1;
                            }
                        }
                    }
                } while (!sDone | !sDone1);
            }   
            else
            {
                // Hire on or before dismissal: the consecutive weeks from Inizio through Fine fill
                // at most the first six slots, and the rest stay 0.
                WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);

                for (y = 1; y <= 6; y++)
                {
                    if (WeekInizio <= WeekFine)
                    {
                        myArrayRitorno[y - 1] = WeekInizio;
                        WeekInizio += 1;
                    }
                }
            }

            return myArrayRitorno;
        }

        /// <summary>
        /// Returns the consecutive week numbers from Inizio's week through Fine's week, growing the
        /// array by one slot per week and copying the earlier entries; the whole of March 2023
        /// gives 9, 10, 11, 12, 13. If Fine's week were lower than Inizio's, the loop would not run
        /// and the result would stay a single 0.
        /// </summary>
        private int[] SettimaneMese()
        {
            
            int[] myArray = new int[1];
            int WeekInizio = 0;
            int WeekFine = 0;

            int SubRange = 0;
            int ii = 0;
            
            Calendar myCal = myCI.Calendar;
            
            WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);

            SubRange = WeekFine - WeekInizio;

            for (ii = 0; ii <= SubRange; ii++)
            {
                if (WeekInizio <= WeekFine)
                {
                    int[] tempArray = myArray;
                    myArray = new int[ii + 1];

                    if (tempArray != null)
                    {
                        Array.Copy(tempArray, myArray, Math.Min(ii + 1, tempArray.Length));
                    }

                    myArray[ii] = WeekInizio;

                    WeekInizio += 1;
                }
            }

            return myArray;
        }
        
        /// <summary>
        /// Lists weeks like SettimaneMese but with the FirstFourDayWeek rule, where week 1 is the
        /// first week with at least four days in the new year, so numbers can differ from the
        /// FirstDay numbers used elsewhere.
        /// </summary>
        private int[] SettimaneLavDom()           
        {

            int[] myArray = new int[1];
            int WeekInizio = 0;
            int WeekFine = 0;
            int SubRange = 0;
            int ii = 0;
            Calendar myCal = myCI.Calendar;

            // Commission begun in an earlier year: Inizio and Fine fall in different years, so
            // their week numbers come from two separate numberings. When Fine's number is lower,
            // both loops are skipped and the result stays a single 0.
            if (AACommessa < Anno)            
            {
                DateTime dtfine = new DateTime(AACommessa, 12, 31);
                DateTime wWeekInizio = new DateTime(Anno, 1, 1);

                WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);

                SubRange = WeekFine - WeekInizio;

                for (ii = 0; ii <= SubRange; ii++)
                {
                    if (WeekInizio <= WeekFine)
                    {
                        int[] tempArray = myArray;
                        myArray = new int[ii + 1];

                        if (tempArray != null)
                        {
                            Array.Copy(tempArray, myArray, Math.Min(ii + 1, tempArray.Length));
                        }

                        myArray[ii] = WeekInizio;

                        WeekInizio += 1;
                    }
                }

                // jj is the next free index after the first pass; the second pass recomputes the
                // same two week numbers and appends another run from Inizio's week toward Fine's
                // week, starting at index jj and stopping at index weekfinedicembre.
                int jj = ii;

                WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
                int SubRange1 = WeekFine - WeekInizio;

                int weekfinedicembre = SubRange + SubRange1 + 1;

                for (ii = jj; ii <= weekfinedicembre; ii++)
                {
                    if (WeekInizio <= WeekFine)
                    {
                        int[] tempArray = myArray;
                        myArray = new int[ii + 1];

                        if (tempArray != null)
                        {
                            Array.Copy(tempArray, myArray, Math.Min(ii + 1, tempArray.Length));
                        }

                        myArray[ii] = WeekInizio;

                        WeekInizio += 1;
                    }
                }
            }
            else
            {
                WeekInizio = myCal.GetWeekOfYear(Inizio, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
                WeekFine = myCal.GetWeekOfYear(Fine, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);

                SubRange = WeekFine - WeekInizio;

                for (ii = 0; ii <= SubRange; ii++)
                {
                    if (WeekInizio <= WeekFine)
                    {
                        int[] tempArray = myArray;
                        myArray = new int[ii + 1];

                        if (tempArray != null)
                        {
                            Array.Copy(tempArray, myArray, Math.Min(ii + 1, tempArray.Length));
                        }

                        myArray[ii] = WeekInizio;

                        WeekInizio += 1;
                    }
                }
            }

            return myArray;
        }
        
        /// <summary>
        /// Checks idSettimana against the weeks from the hire day to month end. A hire day of 0 or
        /// 1 keeps the 1st; any other value must be a valid day of the month, or the DateTime
        /// constructor throws. Only bAssunto is set, so ConfiguraSettimane uses SettimaneMese over
        /// the narrowed range: a hire on March 20, 2023 accepts weeks 12 and 13.
        /// </summary>
        public bool SettimanaMeseConAss(int idSettimana, 
            string AnnoMese, 
            int sAssunzione)          
        {

            bAssunto = false;
            bLicenziato = false;

            Anno = Convert.ToInt32(AnnoMese.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMese.Substring(5, 2));
            Settimana = idSettimana;

            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));
            
            if (sAssunzione != 0 & sAssunzione != 1)
            {
                Inizio = new DateTime(Anno, Mese, sAssunzione);
            }

            bAssunto = true;

            SettimanaDenuncia = true;

            Compatibile = SettimanaValida();

            return Compatibile;
        }        
        
        /// <summary>
        /// Mirrors SettimanaMeseConAss for a dismissal day: Fine moves to that day unless it is
        /// already the month's last day, so a dismissal on March 10, 2023 accepts weeks 9 and 10.
        /// Only bLicenziato is set, which also routes to SettimaneMese.
        /// </summary>
        public bool SettimanaMeseConCess(int idSettimana, 
            string AnnoMese, 
            int sLicenziamento)           
        {
            Calendar myCal = myCI.Calendar;
            bAssunto = false;
            bLicenziato = false;

            Anno = Convert.ToInt32(AnnoMese.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMese.Substring(5, 2));
            Settimana = idSettimana;

            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            if (sLicenziamento != Fine.Day)
            {
                Fine = new DateTime(Anno, Mese, sLicenziamento);
            }

            bLicenziato = true;

            SettimanaDenuncia = true;

            Compatibile = SettimanaValida();

            return Compatibile;
        }
        
        /// <summary>
        /// Returns the first and last day-of-month of week numsett as a four-digit "ddDD" string,
        /// with weeks running Sunday to Saturday and week 1 holding January 1. startOfWeek steps
        /// back from January 1 to its Sunday, then forward 7 days per week.
        /// </summary>
        public string InizioFineSettimana(
            int numsett, 
            int anno, 
            int Mese = 0)            
        {
            DateTime jan1 = new DateTime(anno, 1, 1);
            DateTime startOfWeek = jan1.AddDays(7 * (numsett - 1) - (int)jan1.DayOfWeek);
            DateTime endOfWeek = startOfWeek.AddDays(6);

            // With a month given, both ends move inward until they lie in that month: week 9 of
            // 2023 runs February 26 to March 4, so Mese 3 gives "0104" and Mese 0 gives "2604".
            if (Mese != 0)
            {
                while (endOfWeek.Month != Mese) endOfWeek = endOfWeek.AddDays(-1);
                while (startOfWeek.Month != Mese) startOfWeek = startOfWeek.AddDays(1);
            }
            return startOfWeek.Day.ToString("00") + endOfWeek.Day.ToString("00");
        }

        /// <summary>
        /// Counts whole 7-day spans between two "yyyy-MM-dd" dates, plus one. March 1 to March 31
        /// is 30 days, which truncates to 4, so the result is 5. The same day gives 1, and so does
        /// an end up to six days before the start, because the cast truncates toward zero. The
        /// catch only rethrows, so parse errors reach the caller, and no fields are touched.
        /// </summary>
        public int QuanteSettimane(string Dal, string Al)
        {
            var ritorno = 0;

            try
            {
                int anno1 = 0;
                int mese1 = 0;
                int giorno1 = 0;
                int anno2 = 0;
                int mese2 = 0;
                int giorno2 = 0;

                anno1 = Convert.ToInt32(Dal.Substring(0, 4));
                mese1 = Convert.ToInt32(Dal.Substring(5, 2));
                giorno1 = Convert.ToInt32(Dal.Substring(8, 2));

                anno2 = Convert.ToInt32(Al.Substring(0, 4));
                mese2 = Convert.ToInt32(Al.Substring(5, 2));
                giorno2 = Convert.ToInt32(Al.Substring(8, 2));

                DateTime Start = new DateTime(anno1, mese1, giorno1);
                DateTime End = new DateTime(anno2, mese2, giorno2);

                ritorno = (int)((End - Start).TotalDays / 7) + 1;
            }
            catch (Exception)
            {
                throw;
            }

            return ritorno;
        }
        
        /// <summary>
        /// Inclusive day count between two "yyyy-MM-dd" dates, e.g. March 1 to March 31 gives 31;
        /// as a side effect it overwrites Inizio and Fine.
        /// </summary>
        public int QuantiGiorni(string Dal, string Al)          
        {
            int anno1 = 0;
            int mese1 = 0;
            int giorno1 = 0;
            int anno2 = 0;
            int mese2 = 0;
            int giorno2 = 0;

            anno1 = Convert.ToInt32(Dal.Substring(0, 4));
            mese1 = Convert.ToInt32(Dal.Substring(5, 2));
            giorno1 = Convert.ToInt32(Dal.Substring(8, 2));

            anno2 = Convert.ToInt32(Al.Substring(0, 4));
            mese2 = Convert.ToInt32(Al.Substring(5, 2));
            giorno2 = Convert.ToInt32(Al.Substring(8, 2));

            Inizio = new DateTime(anno1, mese1, giorno1);
            Fine = new DateTime(anno2, mese2, giorno2);

            return Fine.Subtract(Inizio).Days + 1;

        }
        
        /// <summary>
        /// Decides whether week IdSettimana lies between the commission start date and the end of
        /// the month in AnnoMesegiorno. It uses FirstDay week numbers from GetIdSettimanabyGG
        /// rather than a stored week list. It sets SettimanaLavDomicilio and the commission fields
        /// but does not call SettimanaValida.
        /// </summary>
        public bool SettimanaLavoratoriDomicilio(
            int IdSettimana, 
            string InizioCommessa, 
            string AnnoMesegiorno)           
        {
            bool ritorno = false;

            Calendar myCal = myCI.Calendar;

            Settimana = IdSettimana;

            Anno = Convert.ToInt32(AnnoMesegiorno.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMesegiorno.Substring(5, 2));

            AACommessa = Convert.ToInt32(InizioCommessa.Substring(0, 4));
            MMCommessa = Convert.ToInt32(InizioCommessa.Substring(5, 2));
            GGCommessa = Convert.ToInt32(InizioCommessa.Substring(8, 2));

            Inizio = new DateTime(AACommessa, MMCommessa, GGCommessa);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            SettimanaLavDomicilio = true;

            // A span of more than 53 weeks by QuanteSettimane covers every week number of a year,
            // so any week is accepted.
            if (QuanteSettimane(Inizio.ToString("yyyy-MM-dd"), Fine.ToString("yyyy-MM-dd")) > 53)
            {
                ritorno = true;
            }
            else if (AACommessa == Anno)
            {
                // Same year: the week must lie between the commission start week and the month-end
                // week, inclusive.
                if (IdSettimana >= GetIdSettimanabyGG(GGCommessa, AACommessa.ToString() + "-" + MMCommessa.ToString("00")) & IdSettimana <= GetIdSettimanabyGG(Fine.Day, Anno.ToString() + "-" + Mese.ToString("00")))
                {
                    ritorno = true;
                }
            }
            else if (IdSettimana >= GetIdSettimanabyGG(GGCommessa, AACommessa.ToString() + "-" + MMCommessa.ToString("00")) | IdSettimana <= GetIdSettimanabyGG(Fine.Day, Anno.ToString() + "-" + Mese.ToString("00")))
            {
                // The years differ, so the range wraps past the year end and either bound alone is
                // enough: a week at or after the start week, or at or before the month-end week.
                ritorno = true;
            }

            return ritorno;
        }

        /// <summary>
        /// Applies both the hire day and the dismissal day to the month range, with the same rules
        /// as the two single-event methods. It sets both flags, so the list comes from
        /// SettimaneAssLice, which also handles a dismissal day before the hire day.
        /// </summary>
        public bool SettimanaMeseConAssCess(int idSettimana, 
            string AnnoMese, 
            int sAssunzione, 
            int sLicenziamento)            
        {
            bAssunto = false;
            bLicenziato = false;

            Settimana = idSettimana;

            Anno = Convert.ToInt32(AnnoMese.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMese.Substring(5, 2));

            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            if (sAssunzione != 0 & sAssunzione != 1)
            {
                Inizio = new DateTime(Anno, Mese, sAssunzione);
            }

            if (sLicenziamento != Fine.Day)
            {
                Fine = new DateTime(Anno, Mese, sLicenziamento);
            }

            bAssunto = true;
            bLicenziato = true;

            SettimanaDenuncia = true;

            Compatibile = SettimanaValida();

            return Compatibile;
        }

        /// <summary>
        /// Counts whole 7-day spans in the month, plus one, rather than calendar weeks: a 28-day
        /// February gives 27/7 = 3, result 4, and any month of 29 to 31 days gives 5, even when it
        /// touches six Sunday-based weeks.
        /// </summary>
        public int QuanteSettimaneMese(string AnnoMese)
        {
            Anno = Convert.ToInt32(AnnoMese.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMese.Substring(5, 2));
            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            return (int)((Fine - Inizio).TotalDays / 7) + 1;
        }

        /// <summary>
        /// Returns the Sunday-based week numbers covering the whole month of AnnoMeseDenuncia, e.g.
        /// 9 through 13 for "2023-03". It sets Anno, Mese, Inizio and Fine but no flags.
        /// </summary>
        public int[] SettimaneDelMese(string AnnoMeseDenuncia)
        {
            Anno = Convert.ToInt32(AnnoMeseDenuncia.Substring(0, 4));
            Mese = Convert.ToInt32(AnnoMeseDenuncia.Substring(5, 2));
            Inizio = new DateTime(Anno, Mese, 1);
            Fine = new DateTime(Anno, Mese, DateTime.DaysInMonth(Anno, Mese));

            return SettimaneMese();
        }

        #endregion

    }
}
