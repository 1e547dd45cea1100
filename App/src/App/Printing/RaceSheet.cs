/*
 * Prints a speed chart for one race as a table of five ranked columns. The constructor makes five
 * copies of the race's runners without scratched horses. It averages up to four past-performance
 * lines per horse and writes the averages onto each horse under the keys TopSpeed, BestSpeed,
 * FinalSpeed and OppDegree. It then orders every copy by its own key and builds a points Score
 * from the top three places of the first four lists. SetHorseIncluded keeps the five lists, the
 * ranking and the sheet height in step, and Draw prints each list as a column. CalculateRating and
 * CalculateRaceRating turn a single past-performance line into pace, final and total figures.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using MIROLIX.Common.Types;
using System.Drawing.Printing;

namespace App.Printing
{
    class RaceSheet : PrintElement
    {
        /// <summary>
        /// These lists are ordered by RankHorses and drawn top to bottom as the PP, PACE, FINAL,
        /// L/T and POST columns.
        /// </summary>
        HorseCollection byTopSpeed;
        HorseCollection byBestSpeed;
        HorseCollection byFinalSpeed;
        HorseCollection byOppDegree;
        HorseCollection byScore;
        Race race;
        /// <summary>
        /// The width is PrintPage.ScreenDpi and the height follows the runner count; GetSize and
        /// Draw both read this value.
        /// </summary>
        SizeF sheetSize = SizeF.Empty;
        /// <summary>
        /// When false, Draw prints only the title and column headings above the rows.
        /// </summary>
        bool showRaceHeader = false;
        /// <summary>
        /// Subtracted from a line's speed figure in CalculateRating when that line was a sprint and
        /// today's race is not.
        /// </summary>
        const double DistancePenalty = 7.5;
        Dictionary<String, RatingAverages> averagesByHorse =
            new Dictionary<String, RatingAverages>();

        /// <summary>
        /// The averages must be written onto the horses before RankHorses runs, because the sorts
        /// and the point loops read those keys.
        /// </summary>
        public RaceSheet(Race race)
        {
            this.race = race;
            byTopSpeed = race.Horses.Copy();
            byTopSpeed.RemoveScratched();
            byBestSpeed = race.Horses.Copy();
            byBestSpeed.RemoveScratched();
            byFinalSpeed = race.Horses.Copy();
            byFinalSpeed.RemoveScratched();
            byOppDegree = race.Horses.Copy();
            byOppDegree.RemoveScratched();
            byScore = race.Horses.Copy();
            byScore.RemoveScratched();
            CalculateAverages(race);
            // The height is a 22 mm heading band plus one 4 mm row per counted runner. For
            // example, 8 runners give 22 + 32 = 54. Draw places rows at 22 + 4·I, so these two
            // must stay in step; SetHorseIncluded sets it again.
            sheetSize = new SizeF(PrintPage.ScreenDpi, (22F + 4F * HorseCount));
        }
        /// <summary>
        /// Skipped horses are the same ones that RemoveScratched dropped from the lists, so every
        /// listed horse gets all five keys.
        /// </summary>
        private void CalculateAverages(Race race)
        {
            foreach (Horse horse in race.Horses)
            {
                if (horse.IsScratched)
                {
                    continue;
                }
                // GetAverages fills its result in the order (rank, purse, AverageValue, finish),
                // so AverageSpeed is the rank average, AverageClass is the purse average, Points
                // is AverageValue and Weight is the finish average.
                RatingAverages averages = GetAverages(horse);
                horse["TopSpeed"] = averages.AverageSpeed;
                horse["BestSpeed"] = averages.AverageClass;
                horse["FinalSpeed"] = averages.Weight;
                horse["OppDegree"] = averages.Points;
                // Score is stored as a boxed Int32, which the (Int32) casts in RankHorses and Draw
                // depend on.
                horse["Score"] = 0;
            }
            RankHorses();
        }
        /// <summary>
        /// Can be run again at any time: it reorders all five lists from the stored keys and
        /// rebuilds Score from zero.
        /// </summary>
        private void RankHorses()
        {
            // Each key is sorted and then reversed, and row 0 of each list is the horse that gets
            // 5 points below.
            byTopSpeed.SortBy("TopSpeed");
            byTopSpeed.Reverse();

            byBestSpeed.SortBy("BestSpeed");
            byBestSpeed.Reverse();

            byFinalSpeed.SortBy("FinalSpeed");
            byFinalSpeed.Reverse();

            byOppDegree.SortBy("OppDegree");
            byOppDegree.Reverse();

            // Score is reset first, so a repeat call does not add to points left by an earlier
            // call.
            foreach (Horse horse in byScore)
            {
                horse["Score"] = 0;
            }

            // Places 0, 1 and 2 earn 5 - 2·I, that is 5, 3 and 1 points, and lists with fewer than
            // three horses award fewer places. A horse that is first in TopSpeed, second in
            // BestSpeed and third in OppDegree ends with 5 + 3 + 1 = 9, and 20 is the most any
            // horse can reach.
            for (int I = 0; I < 3 && I < byTopSpeed.Count; I++)
            {
                Horse horse = byTopSpeed[I];
                horse["Score"] = ((Int32)horse["Score"] )
                    + (5 - I * 2);
            }
            for (int I = 0; I < 3 && I < byBestSpeed.Count; I++)
            {
                Horse horse = byBestSpeed[I];
                horse["Score"] = ((Int32)horse["Score"] )
                     + (5 - I * 2);
            }
            for (int I = 0; I < 3 && I < byFinalSpeed.Count; I++)
            {
                Horse horse = byFinalSpeed[I];
                horse["Score"] = ((Int32)horse["Score"] )
                    + (5 - I * 2);
            }
            for (int I = 0; I < 3 && I < byOppDegree.Count; I++)
            {
                Horse horse = byOppDegree[I];
                horse["Score"] = ((Int32)horse["Score"] )
                    + (5 - I * 2);
            }

            // The POST column is ordered by the summed points, sorted and reversed the same way as
            // the other four lists.
            byScore.SortBy("Score");
            byScore.Reverse();
        }
        /// <summary>
        /// Adds the horse to or removes it from all five lists together, so every column keeps the
        /// same set of runners and HorseCount matches each list.
        /// </summary>
        public void SetHorseIncluded(Horse horse,
            bool included)
        {
            if (included)
            {
                byTopSpeed.Add(horse);
                byBestSpeed.Add(horse);
                byFinalSpeed.Add(horse);
                byOppDegree.Add(horse);
                byScore.Add(horse);
            }
            else
            {
                byTopSpeed.Remove(horse);
                byBestSpeed.Remove(horse);
                byFinalSpeed.Remove(horse);
                byOppDegree.Remove(horse);
                byScore.Remove(horse);
            }
            // Adding or removing a horse changes who holds the top three places and the number
            // of rows, so the columns, points and height are recomputed here.
            RankHorses();
            sheetSize = new SizeF(PrintPage.ScreenDpi, (22F + 4F * HorseCount));
        }
        /// <summary>
        /// Reads at most the first four PPLines. Each of the three running totals counts only the
        /// values that pass its own range check, and a total with no valid values stays 0 instead
        /// of being divided.
        /// </summary>
        static RatingAverages GetAverages(Horse horse)
        {
            Double rankTotal = 0;
            Int32 rankCount = 0;

            Double purseTotal = 0;
            Int32 purseCount = 0;

            Double averageValue = 0;
            Double finishTotal = 0;

            Int32 finishCount = 0;
            averageValue = horse.AverageValue;
            for (int I = 0; I < horse.PPLines.Count && I < 4; I++)
            {
                Double purse = 0;
                Double rank = 0;

                PPLine line = horse.PPLines[I];
                // Only finishing positions 1 to 19 count, and each scores 20 minus the position.
                // Finishes of 1 and 3 give (19 + 17) / 2 = 18, while a position of 0 or 20 and
                // above is left out of the count.
                if (Position.ToInt32(line.FinishPosition) > 0)
                {
                    if (Position.ToInt32(line.FinishPosition) < 20)
                    {
                        finishTotal += (20 - Position.ToInt32(line.FinishPosition));
                        finishCount++;
                    }
                }
                purse = line.ForeignTrackPurse;
                rank = line.ForeignTrackRank;

                // Ranks outside 0 to 199 and purses outside 0 to 899 are ignored, so they lower
                // neither the total nor the count.
                if (rank >= 0 && rank < 200)
                {
                    rankTotal += rank;
                    rankCount++;
                }
                if (purse >= 0 && purse < 900)
                {
                    purseTotal += purse;
                    purseCount++;
                }
            }
            if (rankCount > 0)
            {
                rankTotal /= rankCount;
            }
            if (purseCount > 0)
            {
                purseTotal /= purseCount;
            }
            if (finishCount > 0)
            {
                finishTotal /= finishCount;
            }
            // The four arguments land in the constructor's averageSpeed, averageClass, points and
            // weight fields in that order.
            return new RatingAverages(rankTotal, purseTotal,
                averageValue, finishTotal);
        }

        /// <summary>
        /// Returns null for a line whose distance is outside 5 to 10 furlongs, which has a zero
        /// second-split or finish time, or whose beaten lengths are outside 0 to 98. Callers must
        /// check for null before using the result.
        /// </summary>
        private static HorseRating CalculateRating(PPLine line)
        {
            Distance distance = Distance.Empty;
            Double adjustment = 0;
            Double penalty = 0;
            if (line.RaceDistance.Feet < 5 * Distance.ONE_FURLONG
                || line.RaceDistance.Feet > 10 * Distance.ONE_FURLONG)
            {
                return null; //Not valid Distance, then return null.
            }
            if (RaceTime.AreEqual(line.SecondSplit, RaceTime.Zero)
                || RaceTime.AreEqual(line.FinishTime, RaceTime.Zero))
            {
                return null;//Not valid Time, then return null.
            }
            if (BeatenLengths.ToDecimal(line.MidBeatenLengths) < 0
                || BeatenLengths.ToDecimal(line.MidBeatenLengths) > 98
                || BeatenLengths.ToDecimal(line.FinishBeatenLengths) < 0
                || BeatenLengths.ToDecimal(line.FinishBeatenLengths) > 98)
            {
                return null; //Not ValidBeatenLengths
            }
            distance = line.RaceDistance;
            // The adjustment starts from GetTrackAdjustment and adds half a point per unit of
            // DRFTrackVariant above 17. For example, a variant of 21 adds 2 and a variant of 13
            // subtracts 2.
            HorseRating rating = CalculateRaceRating(line, false);
            adjustment = GetTrackAdjustment(line);
            adjustment += (line.DRFTrackVariant - 17) * 0.5;
            // Sprint lines give 65% of the adjustment to speed and 35% to class; other lines give
            // 60% and 40%.
            if (distance.IsSprint)//If short sprint, Add preferance weighting
            {
                if (!line.RaceHorse.Race.RaceDistance.IsSprint)
                {
                    //Today's race is not a short sprint, so distance penalty
                    penalty = DistancePenalty;
                }
                // The compound assignment updates the rating and the local copy together, so
                // TotalRating below uses the adjusted values.
                Double speed = rating.Speed += adjustment * 0.65 - penalty;
                Double classRating = rating.ClassRating += adjustment * 0.35;
                // Speed is weighted by 2640 feet (half a mile) over the distance and class by the
                // remaining share, and the two weights add up to 1. A 3960-foot line weights speed
                // 2/3 and class 1/3 before the sum is tripled.
                rating.TotalRating = ((speed *
                    (2640d / distance.Feet)) +
                    (classRating * ((distance.Feet - 2640d) /
                    distance.Feet))) * 3;
            }
            else
            {
                Double speed = rating.Speed += adjustment * 0.6;
                Double classRating = rating.ClassRating += adjustment * 0.4;
                // Lines longer than 10 furlongs were already rejected, so the Longer branch
                // handles exactly 10 furlongs and weights by one mile (5280 feet). The sprint
                // branch weights by 3960 feet.
                if (distance.Feet < 10 * Distance.ONE_FURLONG)
                {//Sprint
                    rating.TotalRating = ((speed *
                       (3960d / distance.Feet)) +
                       (classRating * ((distance.Feet - 3960d) / distance.Feet))) * 3;
                }
                else
                {//Longer
                    rating.TotalRating = ((speed *
                       (5280d / distance.Feet)) +
                       (classRating * ((distance.Feet - 5280d) / distance.Feet))) * 3;
                }
            }
            return rating;
        }
        /// <summary>
        /// An immutable holder of the four averages that GetAverages works out. The properties are
        /// named differently from the meaning of the values passed in, so follow the constructor's
        /// argument order.
        /// </summary>
        private class RatingAverages
        {
            Double averageSpeed;
            Double averageClass;
            Double points;
            Double weight;
            Double adjustment;

            public RatingAverages(Double averageSpeed,
                Double averageClass, Double points, Double weight)
            {
                this.averageSpeed = averageSpeed;
                this.averageClass = averageClass;
                this.points = points;
                this.weight = weight;
            }

            public Double AverageSpeed
            {
                get                { return averageSpeed; }
            }

            public Double AverageClass
            {
                get { return averageClass; }
            }

            public Double Weight
            {
                get { return weight; }
            }

            public Double Points
            {
                get { return points; }
            }

            public double Adjustment
            {
                get { return adjustment; }
            }
        }
        /// <summary>
        /// Holds one line's pace (Speed), final (ClassRating) and weighted TotalRating figures.
        /// CalculateRating changes the first three after construction.
        /// </summary>
        private class HorseRating
        {
            Double speed;
            Double classRating;
            Double totalRating;
            Double penalty;

            public HorseRating(Double speed,
                Double classRating,
                Double totalRating, Int32 penalty)
            {
                this.speed = speed;
                this.classRating = classRating;
                this.totalRating = totalRating;
                // A penalty outside 0 to 200 is stored as 0.
                if (penalty < 0 || penalty > 200)
                {
                    penalty = 0;
                }
                this.penalty = penalty;
            }

            public Double Speed
            {
                get { return speed; }
                set { speed = value; }
            }

            public Double ClassRating
            {
                get { return classRating; }
                set { classRating = value; }
            }

            public double TotalRating
            {
                get { return totalRating; }
                set { totalRating = value; }
            }

            public double Penalty
            {
                get { return penalty; }
            }

            /// <summary>
            /// Positive when the pace figure beats the final figure; for example, Speed 95 and
            /// ClassRating 90 give 5.
            /// </summary>
            public double SpeedGap
            {
                get { return (speed - classRating); }
            }
        }

        /// <summary>
        /// Returns 0 here, so the only adjustment CalculateRating applies comes from the track
        /// variant.
        /// </summary>
        private static double GetTrackAdjustment(PPLine line)
        {
            Double trackAdjustment = 0;
            return trackAdjustment;
        }
        private static HorseRating CalculateRaceRating(PPLine line,
                Boolean offTurf)
        {
            //This section of the code encapsulates the logic for calculating the
            //speed par of a race. Later the race speed par is used to make a
            //final speed par from the previous fractional speeds.
            Double secondSplit = 0;
            Double finalSplit = 0;
            Double par = 0;
            Double splitPar = 0;
            Double midCoefficient = 0;
            Double finishCoefficient = 0;
            Double finalRating = 0;
            Double totalRating = 0;
            Double firstCallFeet = line.RaceDistance.FirstCallDistance.Feet;
            // Times are taken as whole seconds from the two calls. finalSplit is the time from the
            // second call to the finish, and secondSplit is the time to the second call.
            finalSplit = (Double)line.FinishTime.Seconds - (Double)line.SecondSplit.Seconds;
            secondSplit = (Double)line.SecondSplit.Seconds;

            //Par time of the final split for the distance
            switch (line.RaceDistance.Feet * 10 / Distance.ONE_FURLONG)
            {
                // The switch key is the distance in tenths of a furlong, so 6 furlongs gives 60
                // and a par of 22. A distance not listed here leaves par at 0.
                case 50:
                    par = 9.2;
                    break;
                case 55:
                    par = 15.6;
                    break;
                case 60:
                    par = 22;
                    break;
                case 65:
                    par = 28.4;
                    break;
                case 70:
                    par = 34.5;
                    break;
                case 75:
                    par = 41;
                    break;
                case 80:
                    par = 23;
                    break;
                case 81:
                    par = 25.2;
                    break;
                case 83:
                    par = 26.8;
                    break;
                case 85:
                    par = 29.3;
                    break;
                case 90:
                    par = 35.7;
                    break;
                case 95:
                    par = 42.3;
                    break;
                case 100:
                    par = 24;
                    break;
                default:
                    break;
            }
            // Each distance bracket sets its own par for the second split and its own cost per
            // length.
            if (line.RaceDistance.IsSprint)
            {//Short sprint
                splitPar = 44;
                midCoefficient = 0.13333333333333333d;
                finishCoefficient = 0.13333333333333333d;
            }
            else if (line.RaceDistance.Feet < 10 * Distance.ONE_FURLONG)
            {//Less Than 10 furlongs
                splitPar = 69;
                midCoefficient = 0.1393939393939394D;
                finishCoefficient = 0.1393939393939394D;
            }
            else
            {//10 furlongs or longer
                splitPar = 93;
                midCoefficient = 0.1409090909090909D;
                finishCoefficient = 0.14545454545454545D;
            }

            //Position effects
            Double midLengths = 0;
            Double finishLengths = 0;
            // A horse leading at a call loses nothing there. Otherwise its beaten lengths at that
            // call are used.
            if (Position.ToInt32(line.MidPosition) != 1)//Not in front
            {
                midLengths = (Double)line.MidBeatenLengths.Lengths;
            }
            if (Position.ToInt32(line.FinishPosition) != 1)//Not in front
            {
                finishLengths = (Double)line.FinishBeatenLengths.Lengths;
            }
            // Every length behind costs coefficient × 5 points. In a sprint, 2 lengths cost 0.1333
            // × 2 × 5 ≈ 1.33.
            Double midLoss = midCoefficient * midLengths * 5;
            // Only the change in lengths between the calls counts at the finish, so a horse that
            // gains ground gets a negative loss, which raises its final figure.
            Double finishLoss = finishCoefficient * (finishLengths - midLengths) * 5;

            // Each second slower than par costs 5 points. A sprint second split of 45 with a
            // 2-length deficit gives 100 - 5 - 1.33 ≈ 93.67.
            Double splitRating = 100 - (secondSplit - splitPar) * 5 - midLoss;
            finalRating = 100 - (finalSplit - par) * 5 - finishLoss;
            // The two figures are weighted by the share of the distance before and after the first
            // call, and the sum is tripled.
            totalRating = (splitRating *
                (firstCallFeet / line.RaceDistance.Feet) +
                finalRating * ((line.RaceDistance.Feet - firstCallFeet) /
                line.RaceDistance.Feet)) * 3;

            // ForeignTrackRank goes to the HorseRating constructor, which clears values outside 0
            // to 200.
            return new HorseRating(splitRating, finalRating, totalRating,
                line.ForeignTrackRank);
        }

        public Int32 HorseCount
        {
            get { return byScore.Count; }
        }

        /// <summary>
        /// Divides the fixed sheet size by width scale × zoom, so a combined scale of 2 halves both
        /// dimensions. Draw suspends the zoom and paints at the unscaled size.
        /// </summary>
        public override SizeF GetSize(TextMeasurer e)
        {
            Single scale = e.WidthScale * (Single)(PrintZoom.ToFloat(e.PrintZoom));
            return new SizeF(this.sheetSize.Width / scale,
               this.sheetSize.Height / scale);
        }
        public Boolean ShowRaceHeader
        {
            get { return showRaceHeader; }
            set { showRaceHeader = value; }
        }

        /// <summary>
        /// Lays out a 20-unit heading band and then one 4-unit row per list entry starting at 22.
        /// Column dividers sit at 38.5, 78, 117.5 and 157, with a light gray line at 196.25 before
        /// the odds.
        /// </summary>
        public override void Draw(PrintContext e)
        {
            e.SuspendPrintZoom();

            //Draw using tabular bounds
            RectangleF bounds = new RectangleF(PrintPage.ScreenDpi * e.WidthScale / 2F
            - sheetSize.Width / 2F, 0F, sheetSize.Width, sheetSize.Height);

            // These pens and fonts are created on every call and disposed at the end of Draw.
            Pen blackPen = new Pen(Color.Black, 0.05F);
            Pen grayPen = new Pen(Color.LightGray, 0.05F);
            Font titleFont = new Font("Arial", 6.0F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Millimeter);
            Font headingFont = new Font("Arial", 4.675F, FontStyle.Regular, GraphicsUnit.Millimeter);
            Font textFont = new Font("Arial", 2.822F, FontStyle.Regular, GraphicsUnit.Millimeter);
            String title = "STANDARD SPEED CHART";
            SizeF titleSize = e.MeasureString(title, titleFont);

            // The frame uses sheetSize, which SetHorseIncluded updates, so the border grows and
            // shrinks with the row count.
            e.DrawRectangle(blackPen, new RectangleF(bounds.Left, bounds.Top,
                bounds.Width, bounds.Height));

            //Draw the heading
            e.DrawString(title, titleFont,
                new PointF(bounds.Left + (bounds.Width - titleSize.Width) / 2F, bounds.Top + 2.5F));

            e.DrawString("PP", headingFont, new PointF(bounds.Left
                + 12.125F, bounds.Top + 14F));
            e.DrawString("PACE", headingFont, new PointF(bounds.Left
                + 51.875F, bounds.Top + 14F));
            e.DrawString("FINAL", headingFont, new PointF(bounds.Left
                + 91.625F, bounds.Top + 14F));
            e.DrawString("L/T", headingFont, new PointF(bounds.Left
                + 131.375F, bounds.Top + 14F));
            e.DrawString("POST", headingFont, new PointF(bounds.Left
                + 169.5F, bounds.Top + 14F));
            e.DrawString("VAR", textFont, new PointF(bounds.Left
                + 197.5F, bounds.Top + 16.25F));

            // The heading rule and the vertical dividers begin at 20, below the heading text
            // placed at 14.
            e.DrawLine(blackPen, bounds.Left, bounds.Top + 20F, bounds.Right, bounds.Top + 20F);
            e.DrawLine(blackPen, bounds.Left + 38.5F, bounds.Top + 20F,
                bounds.Left + 38.5F, bounds.Bottom);
            e.DrawLine(blackPen, bounds.Left + 78F, bounds.Top + 20F,
                bounds.Left + 78F, bounds.Bottom);
            e.DrawLine(blackPen, bounds.Left + 117.5F, bounds.Top + 20F,
                bounds.Left + 117.5F, bounds.Bottom);
            e.DrawLine(blackPen, bounds.Left + 157F, bounds.Top + 20F,
                bounds.Left + 157F, bounds.Bottom);
            e.DrawLine(grayPen, bounds.Left + 196.25F, bounds.Top + 20F,
                bounds.Left + 196.25F, bounds.Bottom);


            //Print the race header if requested
            if (this.ShowRaceHeader)
            {
                const String fontName = "Arial";
                using (Font headerFont = new Font(fontName, 3.75F, FontStyle.Regular, GraphicsUnit.Millimeter))
                {

                    // The header reads the race the sheet was made for, so it prints when every
                    // runner is scratched or excluded too.
                    MIROLIX.Common.Types.Race race = this.race;
                    //Track and Race date
                    e.DrawString(String.Format("{0} {1}", race.Track.Abbreviation, (DateTime)race.Date), headerFont,
                        new PointF(bounds.Left + 2, bounds.Top + 3.5F)); //Left

                    // The right-aligned header lines are placed by an offset from the page's
                    // top-right corner, not by bounds.
                    String raceLine = String.Format("Race: {0}    Purse {1}/   Extra Purse {2}", race.RaceDistance.ToString(), race.Surface.ToString(), race.Kind.ToString());

                    SizeF raceLineSize = e.MeasureString(raceLine, headerFont);
                    e.DrawString(raceLine, headerFont,
                        new PointF(1, bounds.Top + 3.5F), PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight); //Right

                    //Source line
                    const String source = "Equibase.com";
                    Font underlineFont = new Font(headerFont, FontStyle.Underline);
                    // Offsetting by the measured race line width plus 3.5 puts this text just to
                    // the left of the race line.
                    e.DrawString(String.Format(source + " {0}", race.RaceNumber),
                      underlineFont, new PointF(3.5F + raceLineSize.Width,
                      bounds.Top + 3.5F), PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight);
                    underlineFont.Dispose();

                    const String defaultTime = "12:42 PM";
                    String timeText = defaultTime;
                    DateTime machineDate = race.Date.GetMachineDate();

                    // When the machine date's seconds equal 42 the fixed text stays; otherwise the
                    // short time of that date is printed.
                    if (machineDate.Second != 42)
                        timeText = machineDate.ToShortTimeString();
                    //Time the speed chart is run
                    e.DrawString(timeText, headerFont,
                        new PointF(10, bounds.Top + 8F), PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight); //Right
                }
            }

            //Draw Table data 
            for (int I = 0; I < this.byTopSpeed.Count; I++)
            {
                // Each row shows the program number, the name and then the scaled value,
                // right-aligned half a unit inside the column divider.
                e.DrawString(this.byTopSpeed[I].ProgramNumber, textFont,
                    new PointF(bounds.Left + 0.5F, bounds.Top + 22F + I * 4F));
                e.DrawString(this.byTopSpeed[I].Name, textFont,
                  new PointF(bounds.Left + 4F, bounds.Top + 22F + I * 4F));

                // Each column scales its stored average by its own factor and rounds to a whole
                // number. For example, a FinalSpeed average of 18.2 × 1.75 = 31.85 prints as 32.
                Double value = 0.765 * (Double)this.byTopSpeed[I]["TopSpeed"];
                String text = value.ToString("0");

                e.DrawString(
                     text, textFont,
                    new PointF(bounds.Left + 38F - e.MeasureString(text,
                    textFont).Width, bounds.Top + 22F + I * 4F));
            }

            //Draw Table data 
            for (int I = 0; I < this.byBestSpeed.Count; I++)
            {
                e.DrawString(this.byBestSpeed[I].ProgramNumber, textFont,
                   new PointF(bounds.Left + 39F, bounds.Top + 22F + I * 4F));
                e.DrawString(this.byBestSpeed[I].Name, textFont,
                  new PointF(bounds.Left + 42.5F, bounds.Top + 22F + I * 4F));


                Double value = 0.27 * (Double)this.byBestSpeed[I]["BestSpeed"];
                String text = value.ToString("0");
                e.DrawString(
                     text, textFont,
                    new PointF(bounds.Left + 77.5F
                    - e.MeasureString(text, textFont).Width, bounds.Top + 22F + I * 4F));
            }

            //Draw Table data 
            for (int I = 0; I < this.byFinalSpeed.Count; I++)
            {
                e.DrawString(this.byFinalSpeed[I].ProgramNumber, textFont,
                    new PointF(bounds.Left + 78.5F, bounds.Top + 22F + I * 4F));
                e.DrawString(this.byFinalSpeed[I].Name, textFont,
                  new PointF(bounds.Left + 82F, bounds.Top + 22F + I * 4F));


                Double value = 1.75 * (Double)this.byFinalSpeed[I]["FinalSpeed"];
                String text = value.ToString("0");
                e.DrawString(
                    text, textFont,
                    new PointF(bounds.Left + 117F - e.MeasureString(
                    text, textFont).Width, bounds.Top + 22F + I * 4F));
            }

            //Draw Table data 
            for (int I = 0; I < this.byOppDegree.Count; I++)
            {
                e.DrawString(this.byOppDegree[I].ProgramNumber, textFont,
                   new PointF(bounds.Left + 118F, bounds.Top + 22F + I * 4F));
                e.DrawString(this.byOppDegree[I].Name, textFont,
                  new PointF(bounds.Left + 121.5F, bounds.Top + 22F + I * 4F));


                Double value = 0.0049 * (Double)this.byOppDegree[I]["OppDegree"];
                String text = value.ToString("0");
                e.DrawString(
                   text, textFont,
                    new PointF(bounds.Left + 156.5F - e.MeasureString(
                    text, textFont).Width, bounds.Top + 22F + I * 4F));
            }

            //Draw Table data 
            for (int I = 0; I < this.byScore.Count; I++)
            {
                e.DrawString(this.byScore[I].ProgramNumber, textFont,
                    new PointF(bounds.Left + 157.5F, bounds.Top + 22F + I * 4F));
                e.DrawString(this.byScore[I].Name, textFont,
                   new PointF(bounds.Left + 161F, bounds.Top + 22F + I * 4F));

                // Horses with no points are left blank, so only horses that placed in the top
                // three of some list show a number.
                if (0 < (Int32)this.byScore[I]["Score"])
                {
                    String text = ((Int32)this.byScore[I]["Score"]).ToString();
                    e.DrawString(text, textFont,
                        new PointF(bounds.Left + 196F
                        - e.MeasureString(text, textFont).Width, bounds.Top + 22F + I * 4F));
                }
                // The odds are right-aligned to the sheet's right edge, in the space past the gray
                // divider under the VAR heading.
                String oddsText = this.byScore[I].Odds.ToDisplayString();
                e.DrawString(oddsText, textFont,
                   new PointF(bounds.Right - e.MeasureString(
                    oddsText, textFont).Width, bounds.Top + 22F + I * 4F));

            }

            blackPen.Dispose();
            grayPen.Dispose();
            titleFont.Dispose();
            headingFont.Dispose();
            textFont.Dispose();
            // Restores the zoom that was suspended at the start of Draw, so later elements draw
            // scaled again.
            e.ResumePrintZoom();
        }
    }
}
