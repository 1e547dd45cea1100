/*
 * Prints one past-performance line of a horse into a print context, using a standard layout or,
 * for foreign-track lines, a narrow layout. The constructor works out everything that depends on
 * neighbouring lines: the comment-line text, the layoff flags measured against the next newer
 * race, and which company-line names match another horse in today's race. Draw saves the context
 * colors, fits the company line on first use, fills the background, hands off to the detail and
 * comment helpers, and then restores the colors. Each helper places text by looking up named
 * points in a shared offset table. GetSize computes and caches the row height, and FillBackground
 * reuses that cached size, so GetSize has to run before Draw for the background to cover the row.
 */
using System;
using System.Drawing;
using System.Text;
using MIROLIX.Common.Controls;
using MIROLIX.Common.Types;

namespace App.Printing
{
	/// <summary>
	/// Prints a single past performance line of a horse. Variants of the row derive from this class.
	/// </summary>
	public class PastPerformanceRow : PrintElement
	{    
		#region Private Members
		/// <summary>
		/// The line being printed, taken from horse.PPLines at the index passed to the constructor.
		/// </summary>
		private MIROLIX.Common.Types.PPLine ppline;
		private Horse mHorse;
	    /// <summary>
	    /// True when the gap from this race to the next newer race, or to today's race for index 0,
	    /// is more than the Layoff setting in days. It turns on the separator line.
	    /// </summary>
	    private bool display_averages;
        /// <summary>
        /// True when that same gap is more than LongLayoff days. The separator then becomes a
        /// double line, the origin shifts down 0.25, and GetSize adds 0.25 to the height.
        /// </summary>
        private bool display_second_race_layoff_indicator;
        /// <summary>
        /// Null until FitCompanyLine runs on the first Draw that shows the company line. It then
        /// holds the entries chosen to fit the space left on the line.
        /// </summary>
        private CompanyLine.CompanyLineEntry [] companyLineEntries;
		/// <summary>
		/// The index of this line within horse.PPLines, exposed through RowIndex.
		/// </summary>
		private int m_SelectedPPLineIndex;
		/// <summary>
		/// Built only in the constructor from the jockey text and a trainer-change note. When it is
		/// not empty, GetSize reserves an extra line and DrawCommentText prints it.
		/// </summary>
		private StringBuilder beyerComment = new StringBuilder();
		private bool beyerLegend = true;

        /// Used to set the color of the various parts of a row.
		protected Color textColor = System.Drawing.SystemColors.WindowText;
        protected Color backgroundColor = System.Drawing.SystemColors.Window; 

		/// <summary>
		/// Starts as the line's headline and may get extra text inserted in the constructor.
		/// DrawPurse prints it.
		/// </summary>
		private string foreignTrackComment = string.Empty;
        /// <summary>
        /// Stays Empty until GetSize fills it. After that GetSize returns it unchanged, and
        /// FillBackground uses its width and height.
        /// </summary>
        protected SizeF cachedSize = SizeF.Empty;

        /// <summary>
        /// One flag per company-line entry, set in the constructor and read by index in
        /// FitCompanyLine and DrawCompanyLineEntries. A flag is true when that entry's name
        /// resolves to a different horse in today's race, and the entry is then printed bold.
        /// </summary>
        private bool [] max_claim_affecting_race_conditions = new bool[ 3 ];
        /// <summary>
        /// The owner's raw name, printed by DrawRemarks and by DrawAlternateDetails.
        /// </summary>
        private string finneyVariantComment = string.Empty;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a row from a horse and a PPLine index.
		/// </summary>
		/// <param name="horse"></param>
		/// <param name="pastPerformanceIndex"></param>
		public PastPerformanceRow( Horse horse, int pastPerformanceIndex )
        {
            // The index is used directly on horse.PPLines, so it must be valid. Index 0 is
            // compared with today's race date, so lower indexes are newer races and index + 1 is
            // the next older race.
            m_SelectedPPLineIndex = pastPerformanceIndex;
			mHorse = horse;
			ppline = horse.PPLines[pastPerformanceIndex];

			foreignTrackComment = ppline.Headline;

	        // For special lines that are not foreign, one string-table text is inserted into the
	        // headline one character past the start of the first match of another. If there is no
	        // match, the headline is left as it is.
	        if( ppline.IsSpecial && !ppline.IsForeignTrack )
	        {
	            int commaPos = foreignTrackComment.IndexOf( StringTable.GetString( 8455 ) );
	            if( commaPos != -1 )
	            {
	                foreignTrackComment = foreignTrackComment.Insert( commaPos + 1, StringTable.GetString( 51987 ) );
	            }
	        }

	        // Cached once here so that both the standard and the narrow layout print the same
	        // owner text.
	        finneyVariantComment = ppline.Owner.RawName;

            #region Comment Match Code

            // The jockey text goes first, so a trainer note added afterwards is joined to it with
            // a separator.
            if( !HorseListView.DefaultSettings.HideExtraCommentLine )
            {
                beyerComment.Append( ppline.Jockey );
            }

            /// If the trainer differs from the one in the next line, a note is appended to the comment line.
            if( !HorseListView.DefaultSettings.HideExtraCommentLine )
            {
                // The trainer note needs all of these to hold: an older line exists, it is not
                // special, its trainer has a non-empty name, and that trainer differs from this
                // line's trainer. If any check fails, no note is added.
                if( horse.PPLines.Count > pastPerformanceIndex + 1 )
                {
                    if( !horse.PPLines[pastPerformanceIndex + 1].IsSpecial )
                    {
                        if( horse.PPLines[pastPerformanceIndex + 1].Trainer.RawName.Length > 0 )
                        {
                            if( MIROLIX.Common.Types.Person.AreNotEqual( ppline.Trainer, horse.PPLines[pastPerformanceIndex + 1].Trainer ) )
                            {
                                string scratchString = String.Format( StringTable.GetString( 51870 ), horse.PPLines[pastPerformanceIndex + 1].Trainer );
                                // With existing jockey text, the note is wrapped in a separator
                                // format. Otherwise it becomes the whole comment.
                                if( beyerComment.Length > 0 )
                                    beyerComment.AppendFormat( StringTable.GetString( 51992 ), scratchString );
                                else
                                    beyerComment.Append( scratchString );
                            }
                        }
                    }
                }
            }

            /// The following code determines whether a layoff or a long layoff preceded the next race.
            if ( pastPerformanceIndex == 0 )
            {
                // The newest line measures its gap to today's race date. The comparison is strict.
                // With Layoff 30 and LongLayoff 60, a race 45 days earlier sets only
                // display_averages, and a race exactly 30 days earlier sets neither flag.
                if ( horse.Race.Date > ppline.Date.AddDays( HorseListView.DefaultSettings.Layoff ) )
                    display_averages = true;

                if ( horse.Race.Date > ppline.Date.AddDays( HorseListView.DefaultSettings.LongLayoff ) )
                    display_second_race_layoff_indicator = true;
            }
            else
            {
                // Older lines measure the gap to the next newer line at index - 1, using the same
                // two thresholds.
                if ( horse.PPLines[pastPerformanceIndex - 1].Date > ppline.Date.AddDays( HorseListView.DefaultSettings.Layoff ) )
                    display_averages = true;

                if ( horse.PPLines[pastPerformanceIndex - 1].Date > ppline.Date.AddDays( HorseListView.DefaultSettings.LongLayoff ) )
                    display_second_race_layoff_indicator = true;
            }

            // Each company-line name is looked up among the horses in today's race. A missing
            // horse, or this horse itself, leaves the flag false.
            for ( int index = 0; index < ppline.CompanyLineInfo.Names.Length; ++index )
            {
                Horse pp_horse = mHorse.Race.Horses[ppline.CompanyLineInfo.Names[index]];
                if ( pp_horse != null )
                {
                    // ReferenceEquals compares object identity, so only a different Horse instance
                    // in the race marks the entry.
                    max_claim_affecting_race_conditions[index] = !ReferenceEquals( pp_horse, mHorse );
                }
                else
                {
                    max_claim_affecting_race_conditions[index] = false;
                }
            }
            #endregion

        }
		#endregion

		#region Properties
		internal int RowIndex
		{
			get
			{
				return m_SelectedPPLineIndex;
			}
		}   
		public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
			}
		}
		public Color BackgroundColor
		{
			get
			{
				return backgroundColor;
			}

			set
			{
				backgroundColor = value;
			}
		}

		public MIROLIX.Common.Types.PPLine LineData
        {
			get
			{
				return ppline;
			}
		}

		public Horse HorseEntry
		{
			get
			{
				return mHorse;
			}
  
		}
        public bool ShowRow
        {
        	set
        	{
				beyerLegend = value;
        	}
        }
        
        /// <summary>
        /// Cast of the line's date, provided for callers that need a DateTime.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return (DateTime)ppline.Date;
            }
        }
        #endregion

		#region Private/Protected Methods

		/// <summary>
		/// Picks the company line entries so that they fit into the room left on the line.
		/// </summary>
		private void FitCompanyLine( PrintContext e )
		{
			// All X positions here come from the bold layout table, so the fitted width matches
			// where DrawCompanyLineEntries starts writing.
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;

			// Available space is the distance from the company-line start point to a right-hand
			// limit point, minus a 1.5 margin. Foreign lines use a different limit point and do
			// not subtract the commentary width.
			float available_company_line_space = 0f;
			if( this.ppline.IsForeignTrack )
			{
				available_company_line_space = data_points[StringTable.GetString( 37154 )].X - 1.5f - data_points[StringTable.GetString( 37245 )].X;
			}
			else
			{
				available_company_line_space = data_points[StringTable.GetString( 37139 )].X - 1.5f - data_points[StringTable.GetString( 37245 )].X;
				// The commentary is printed on the same line for standard rows, so its measured
				// width is taken out of the space.
				available_company_line_space -= e.MeasureString( this.ppline.Commentary, ReportFonts.MicroRegularFont ).Width;
			}

			// Reduction count passed to GetEntries. The first fetch below takes no count.
			int temp_count = 0;
			this.companyLineEntries = this.ppline.CompanyLineInfo.GetEntries();

			// Three entries are read here, so GetEntries must return at least three. The sum of
			// their combined lengths is used to detect when a further reduction stops changing
			// anything.
			int target_length = companyLineEntries[0].CombinedLength + companyLineEntries[1].CombinedLength + companyLineEntries[2].CombinedLength;

			float current_length = companyLineEntries[0].MeasureWidth( e, max_claim_affecting_race_conditions[0] );
			current_length += companyLineEntries[1].MeasureWidth( e, max_claim_affecting_race_conditions[1] );
			current_length += companyLineEntries[2].MeasureWidth( e, max_claim_affecting_race_conditions[2] );

			// Entries are fetched again with a rising count until their measured width fits. From
			// the third retry on, the loop also stops once the combined length equals the previous
			// round's. With lengths 30, 24, 20, 20 on counts 1 to 4, it breaks at count 4 even if
			// the entries are still too wide.
			while( current_length > available_company_line_space )
			{
				companyLineEntries = this.ppline.CompanyLineInfo.GetEntries( ++temp_count );
				int new_length = companyLineEntries[0].CombinedLength + companyLineEntries[1].CombinedLength + companyLineEntries[2].CombinedLength;
				if( temp_count > 2 && target_length == new_length )
					break;

				target_length = new_length;

				current_length = companyLineEntries[0].MeasureWidth( e, max_claim_affecting_race_conditions[0] );
				current_length += companyLineEntries[1].MeasureWidth( e, max_claim_affecting_race_conditions[1] );
				current_length += companyLineEntries[2].MeasureWidth( e, max_claim_affecting_race_conditions[2] );
			}
		}

        #region Overridden from PrintElement
        /// <summary>
        /// Draw this horse using the passed in graphics object.
        /// </summary>
        /// <param name="e"></param>
        public override void Draw( PrintContext e )
        {
            // The colors are saved so that the gray or custom colors set below do not leak into
            // the elements drawn after this row.
            Color saved_fore_color = e.ForeColor;
	        Color saved_back_color = e.BackColor;

            // Text is gray unless the horse is a contender and not scratched.
            e.ForeColor = mHorse.IsContender && !mHorse.IsScratched ? TextColor : SystemColors.GrayText;
            e.BackColor = BackgroundColor;

            ScaledPrintContext document_printer = e as ScaledPrintContext;
            // Fitting happens once. It uses the same ShowCompanyLine and zoom test as
            // DrawCompanyLineEntries, so the entries exist whenever that method prints them.
            if ( this.companyLineEntries == null )
            {
                if ( HorseListView.DefaultSettings.ShowCompanyLine )
                {
                    // A plain PrintContext has no zoom and always qualifies. A scaled context
                    // qualifies only at Normal zoom or below.
                    if( document_printer == null || PrintZoom.ToFloat( document_printer.PrintZoom ) <= PrintZoom.ToFloat( PrintZoom.Normal ) )
                    {
                        FitCompanyLine( e );
                    }
                }
            }

            // The background is filled before any text so that it does not cover the row's text.
            FillBackground( e );

            // Foreign lines use the narrow layout plus a second text line. Other lines use the
            // standard layout plus the comment line.
            if( ppline.IsForeignTrack )
	        {
				DrawAlternateDetails( e );
                DrawCompanyLineText( e );
            }
	        else
	        {
                DrawDetails( e );
				DrawCommentText( e );
            }

            // Moves the origin back up by the 0.25 that DrawSeparatorLine shifts it down for a
            // long layoff, under the same conditions. This keeps the next element aligned with
            // the page.
            if ( display_averages && !this.mHorse.IsScratched && display_second_race_layoff_indicator )
	            e.TranslateTransform( 0, -0.25f );
            
		    // Restored after the transform correction so that the next element sees the context as
		    // it was before this row.
		    e.ForeColor = saved_fore_color;
		    e.BackColor = saved_back_color;
	    }
        #endregion
   
        /// <summary>
        /// Before we draw this horse we need to fill in its background with this horse's back colour
        /// </summary>
        /// <param name="e"></param>
        protected virtual void FillBackground( PrintContext e )
        {
			// The rectangle starts 0.25 above the origin and takes its size from cachedSize. If
			// GetSize has not run, that size is empty and nothing visible is filled.
			using( SolidBrush backgroundBrush = new SolidBrush( e.BackColor ) )
				e.FillRectangle( backgroundBrush, new RectangleF( 0, -0.25f, cachedSize.Width, cachedSize.Height ) );
        }

        /// <summary>
        /// Lets derived rows draw additional content.
        /// </summary>
        /// <param name="e"></param>
		protected virtual void DrawOverlay( PrintContext e )
		{
		}

        /// <summary>
        /// Draws the layoff separator line; a long layoff gets a double line and shifts the row down.
        /// </summary>
        /// <param name="e"></param>
		protected virtual void DrawSeparatorLine( PrintContext e )
		{   
            // Nothing is drawn unless the layoff flag is set and the horse is not scratched.
            HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
            if( display_averages )
            {
                if ( !this.mHorse.IsScratched )
                {
                    PointF first_point = data_points[StringTable.GetString( 51178 )];
                    PointF second_point = data_points[StringTable.GetString( 51225 )];
                    using( Pen pen = new Pen( e.ForeColor, 0.05f ) )
                    {
                        if( this.display_second_race_layoff_indicator )
                        {
                            // The two lines sit 0.1 above and 0.4 below the separator points, 0.5
                            // apart. The origin then moves down 0.25 so the row's text lands
                            // between them, and Draw moves it back afterwards.
                            e.DrawLine( pen, first_point.X, first_point.Y - 0.1f, second_point.X, second_point.Y - 0.1f );
                            e.DrawLine( pen, first_point.X, first_point.Y + 0.4f, second_point.X, second_point.Y + 0.4f );
                            e.TranslateTransform( 0, 0.25f );
                        }
                        else
                        {
                            e.DrawLine( pen, first_point.X, first_point.Y, second_point.X, second_point.Y );
                        }
                    }
                }
            }
		}

        protected virtual void DrawDetails( PrintContext e )
        {
            // The separator is drawn before the visibility check, so a hidden horse that is not
            // scratched still gets its layoff line.
            DrawSeparatorLine( e );
            if( !Visible || this.mHorse.IsScratched )
                return;

            DrawTrackDateRaceNumber( e );
            DrawTrackConditionSurfaceAndDistance( e );
            // In HorseRatings mode the rating values are shown. In every other mode the times are
            // shown, and DrawRatingTimes then picks which times by mode.
            if( HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.HorseRatings )
                DrawRatingValues( e );
            else
                DrawRatingTimes( e );
            DrawExtraField( e );
            DrawPurse( e );
            DrawPositionText( e );
            DrawRaceFields( e );
            DrawRemarks( e );
            DrawPedigreeFields( e );
            DrawSecondaryField( e );
            DrawVariantInfo( e );
            DrawCompanyLineEntries( e );
            DrawZoomedNote( e );
            DrawHorseNumber( e );
        }

		protected virtual void DrawTrackDateRaceNumber( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;

			// The date is formatted with a string-table pattern and right-aligned to its point, as
			// the race number is.
			e.DrawString( ppline.Date.ToString( StringTable.GetString( 51921 ) ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36549 )], PrintContext.TextAlignment.Right );
			e.DrawString( ppline.RaceNumber.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36569 )], PrintContext.TextAlignment.Right );
			e.DrawString( this.ppline.Track.MixedCaseAbbreviation, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36558 )] );
		}

		protected virtual void DrawHorseNumber( PrintContext e )
		{
			PointF relative_offset = new PointF( 0.15f, 0 );
			// Positioned 0.15 in from the page's top-right corner rather than by a table point, so
			// it stays at the right edge whatever the layout.
			e.DrawString( ppline.Draw.ToString(), ReportFonts.MicroRegularFont, relative_offset, PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight );
		}

		protected virtual void DrawZoomedNote( PrintContext e )
		{
		    // Commentary is printed here only below zoom 1.21, at 2.15 in from the top-right
		    // corner.
		    if( PrintZoom.ToFloat( e.PrintZoom ) < 1.21f )
		    {
                PointF relative_offset = new PointF( 2.15f, 0 );
                e.DrawString( ppline.Commentary, ReportFonts.MicroRegularFont, relative_offset, PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight );
		    }
		}

        protected virtual void DrawVariantInfo( PrintContext e )
        {
            HorseListView.PointOffsetTable points = HorseListView.BoldSymbolPoints;
            short foreign_track_season = ppline.ForeignTrackSeason;

            // The season is printed as a number. A fixed string-table label follows, and the track
            // variant is formatted with a string-table pattern.
            e.DrawString( foreign_track_season.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37447 )], PrintContext.TextAlignment.Right );
            e.DrawString( StringTable.GetString( 36009 ), ReportFonts.MicroRegularFont, points[StringTable.GetString( 51594 )] );
            e.DrawString( ppline.DRFTrackVariant.ToString( StringTable.GetString( 61 ) ), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37480 )], PrintContext.TextAlignment.Right );
        }

        protected virtual void DrawSecondaryField( PrintContext e )
        {
            HorseListView.PointOffsetTable points = HorseListView.BoldSymbolPoints;
            e.DrawString( ppline.Betting.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37207 )], PrintContext.TextAlignment.Right );
        }

        protected virtual void DrawPedigreeFields( PrintContext e )
        {
            HorseListView.PointOffsetTable points = HorseListView.BoldSymbolPoints;
            // Headgear is the only field here in the bold font.
            e.DrawString( ppline.Headgear, ReportFonts.MicroBoldFont, points[StringTable.GetString( 15271 )], PrintContext.TextAlignment.Right );
            e.DrawString( ppline.Weight.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 34891 )] );
            e.DrawString( ppline.Equipment, ReportFonts.MicroRegularFont, points[StringTable.GetString( 37169 )] );
        }

        protected virtual void DrawRemarks( PrintContext e )
        {
            HorseListView.PointOffsetTable points = HorseListView.BoldSymbolPoints;
            // The allowance after it is drawn with no point, so its placement is left to the
            // context.
            e.DrawString( finneyVariantComment, ReportFonts.MicroRegularFont, points[StringTable.GetString( 15574 )] );
            e.DrawString( ppline.Allowance.ToString(), ReportFonts.MicroRegularFont );
        }

		/// <summary>
		/// Draws the post and start positions, the running positions and the beaten lengths.
		/// </summary>
		protected virtual void DrawRaceFields( PrintContext e )
		{
            HorseListView.PointOffsetTable points = HorseListView.BoldSymbolPoints;
            
            // A zero post or start position is left blank instead of printed.
            if ( !this.ppline.PostPosition.IsZero )
            {
                e.DrawString( this.ppline.PostPosition.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 34616 )], PrintContext.TextAlignment.Right );
            }
            if ( !this.ppline.StartPosition.IsZero )
            {
                e.DrawString( ppline.StartPosition.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37216 )], PrintContext.TextAlignment.Right );
            }
            
            string str = string.Empty;
            // Running positions are always printed for standard lines. Foreign lines print them
            // only when they are not zero. Beaten lengths are printed either way.
            if( !this.ppline.EarlyPosition.IsZero || !ppline.IsForeignTrack )
			{
				str = this.ppline.EarlyPosition.ToString();
                // A position whose text equals one string-table text is replaced by another. The
                // same substitution is applied to the finish position here and in
                // DrawAlternateDetails.
                if( str == StringTable.GetString( 15981 ) )
                    str = StringTable.GetString( 36009 );
                e.DrawString( str, ReportFonts.MicroRegularFont, points[StringTable.GetString( 36944 )], PrintContext.TextAlignment.Right );
            }
            e.DrawString( this.ppline.EarlyBeatenLengths.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37081 )] );

            if( !this.ppline.MidPosition.IsZero || !ppline.IsForeignTrack )
            {
                str = this.ppline.MidPosition.ToString();
                if( str == StringTable.GetString( 15981 ) )
                    str = StringTable.GetString( 36009 );
                e.DrawString( str, ReportFonts.MicroRegularFont, points[StringTable.GetString( 36965 )], PrintContext.TextAlignment.Right );
            }
			e.DrawString( this.ppline.MidBeatenLengths.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37090 )] );

            if( !this.ppline.LatePosition.IsZero || !ppline.IsForeignTrack )
            {
                str = this.ppline.LatePosition.ToString();
                if( str == StringTable.GetString( 15981 ) )
                    str = StringTable.GetString( 36009 );
                e.DrawString( str, ReportFonts.MicroRegularFont, points[StringTable.GetString( 36986 )], PrintContext.TextAlignment.Right );
            }
            e.DrawString( this.ppline.LateBeatenLengths.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37099 )] );

            str = this.ppline.FinishPosition.ToString();
            if( str == StringTable.GetString( 15981 ) )
                str = StringTable.GetString( 36009 );
            e.DrawString( str, ReportFonts.MicroRegularFont, points[StringTable.GetString( 37019 )], PrintContext.TextAlignment.Right );
            e.DrawString( this.ppline.FinishBeatenLengths.ToString(), ReportFonts.MicroRegularFont, points[StringTable.GetString( 37120 )] );

            // An extra marker is printed for a void race.
            if( this.ppline.IsVoid )
                e.DrawString( StringTable.GetString( 51936 ), ReportFonts.MicroRegularFont );

            // A second marker is printed when the horse has a positive finish position that
            // differs from its result position.
            if( MIROLIX.Common.Types.Position.ToInt32( ppline.FinishPosition ) > 0 && MIROLIX.Common.Types.Position.AreNotEqual( ppline.FinishPosition, ppline.ResultPosition ) )
                e.DrawString( StringTable.GetString( 51939 ), ReportFonts.MicroRegularFont );
		}

		protected virtual void DrawPurse( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;

			e.DrawString( this.ppline.Restrictions.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37548 )] );
			e.DrawString( foreignTrackComment, ReportFonts.MicroRegularFont );
			// The bonus is printed only when the race type is set and is not a non-purse type.
			if( !this.ppline.RaceType.IsNullValue )
			{
				if( !this.ppline.RaceType.IsNonPurse )
				{
					// Adding 500 before dividing by 1000 rounds to thousands. With integer
					// amounts, 12,500 becomes 13 and 12,499 becomes 12.
					e.DrawString( string.Format( StringTable.GetString( 51942 ), ( this.ppline.Bonus.Amount + 500 ) / 1000 ), ReportFonts.MicroRegularFont );
				}
			}
		}

		protected virtual void DrawExtraField( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;

			e.DrawString( this.ppline.AgeRestriction.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37515 )] );
		}

		protected virtual void DrawTrackConditionSurfaceAndDistance( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
			e.DrawString( ppline.TrackCondition.Code, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12667 )] );
            // The approximate-distance mark is right-aligned at its own point just before the
            // distance text.
            if( this.ppline.RaceDistance.IsApproximate )
			    e.DrawString( StringTable.GetString( 36403 ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51268 )], PrintContext.TextAlignment.Right );
			e.DrawString( ppline.RaceDistance.ToDisplayString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12016 )] );

			// The surface text is left out only for dirt that is not off-turf, polytrack or inner
			// track. Every other surface is printed.
			if( !this.ppline.Surface.IsDirt || this.ppline.Surface.IsOffTurf || ppline.Surface.IsPolytrack || ppline.Surface.IsInnerTrack )
			{
				e.DrawString( ppline.Surface.SurfaceString, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12312 )] );
			}
		}

		/// <summary>
		/// Draws the whole line of a foreign track race with the narrow layout.
		/// </summary>
		protected virtual void DrawAlternateDetails( PrintContext e )
		{
			// Uses the narrow table for its own fields. DrawCompanyLineEntries, called below,
			// still places entries from the bold table.
			HorseListView.PointOffsetTable data_points = HorseListView.NarrowSymbolPoints;

			// As in DrawDetails, the separator comes before the visibility check.
			DrawSeparatorLine( e );
			if( !Visible || this.mHorse.IsScratched )
				return;

            e.DrawString( ppline.Date.ToString( StringTable.GetString( 51953 ) ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36549 )], PrintContext.TextAlignment.Right );
			e.DrawString( string.Format( StringTable.GetString( 51966 ), this.ppline.ForeignTrackDescription ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36558 )] );
			e.DrawString( ppline.TrackCondition.Code, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12667 )] );

			if( this.ppline.RaceDistance.IsApproximate )
			{
				e.DrawString( StringTable.GetString( 36403 ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51268 )], PrintContext.TextAlignment.Right );
			}

			e.DrawString( this.ppline.RaceDistance.ToDisplayString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12016 )] );

			// The narrow layout has its own surface rule: any surface that is not the main track
			// is printed.
			if( !this.ppline.Surface.IsMainTrack )
			{
				e.DrawString( ppline.Surface.SurfaceString, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 12312 )] );
			}

            e.DrawString( this.ppline.ForeignTrackDirection, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51297 )] );
            e.DrawString( ppline.FinishTime.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 36592 )], PrintContext.TextAlignment.Colon );
            e.DrawString( ppline.AgeRestriction.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37515 )] );
            e.DrawString( ppline.Restrictions.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37548 )] );
            e.DrawString( ppline.Subheading, ReportFonts.MicroRegularFont );

			string temp_string = ppline.FinishPosition.ToString();
			if( temp_string == StringTable.GetString( 15981 ) )
				temp_string = StringTable.GetString( 36009 );
			e.DrawString( temp_string, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37019 )], PrintContext.TextAlignment.Right );
			e.DrawString( ppline.FinishBeatenLengths.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37120 )] );

            #region Comment Match Code
            // The same finish-versus-result marker as in DrawRaceFields.
            if( MIROLIX.Common.Types.Position.ToInt32( ppline.FinishPosition ) > 0 )
                if( MIROLIX.Common.Types.Position.AreNotEqual( ppline.FinishPosition, ppline.ResultPosition ) )
                    e.DrawString( StringTable.GetString( 51939 ), ReportFonts.MicroRegularFont );
            #endregion

			e.DrawString( finneyVariantComment, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 15574 )] );
			e.DrawString( ppline.Allowance.ToString(), ReportFonts.MicroRegularFont );
			e.DrawString( ppline.Headgear, ReportFonts.MicroBoldFont, data_points[StringTable.GetString( 15271 )], PrintContext.TextAlignment.Right );
			e.DrawString( ppline.Weight.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 34891 )] );
			e.DrawString( ppline.Equipment, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37169 )] );
			e.DrawString( ppline.Betting.ToString(), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 37207 )], PrintContext.TextAlignment.Right );

			DrawCompanyLineEntries( e );

			// Same placement as DrawHorseNumber, repeated here because this layout does not call
			// that method.
			PointF relative_offset = new PointF( 0.15f, 0 );
			e.DrawString( ppline.Draw.ToString(), ReportFonts.MicroRegularFont, relative_offset, PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight );
		}
        
        protected virtual void DrawCompanyLineText( PrintContext e )
        {
            if ( Visible )
            {
                if ( !this.mHorse.IsScratched )
                {
                    HorseListView.PointOffsetTable data_points = HorseListView.NarrowSymbolPoints;
                    // The height of a bold-font measurement moves this text one line below the
                    // restrictions point, into the extra line that GetSize reserves for foreign
                    // lines.
                    float character_height = e.MeasureString( StringTable.GetString( 51975 ), ReportFonts.MicroBoldFont ).Height;

                    e.DrawString( this.ppline.Headline, ReportFonts.MicroRegularFont, new PointF( data_points[StringTable.GetString( 37548 )].X, data_points[StringTable.GetString( 37548 )].Y + character_height ) );

                    // The jockey text is printed when present, otherwise the commentary. It is
                    // right-aligned at the same top-right offset DrawZoomedNote uses.
                    string comment = this.ppline.Jockey;
                    if ( comment.Length == 0 )
                        comment = this.ppline.Commentary;
                    PointF comment_x = new PointF( 2.15f, data_points[StringTable.GetString( 37548 )].Y + character_height );
                    e.DrawString( comment, ReportFonts.MicroRegularFont, comment_x, PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight );
                }
            }	 
	    }

        protected virtual void DrawRatingTimes( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
			RaceTime fractional_time_10_to_twelf = RaceTime.Zero;
			RaceTime fractional_time_9_to_twelf = RaceTime.Zero;
			RaceTime fractional_time_8_to_twelf = RaceTime.Zero;
			RaceTime fractional_time_7_to_twelf = RaceTime.Zero;
			RaceTime fractional_time_6_to_twelf = RaceTime.Zero;
			RaceTime fractional_time_line = RaceTime.Zero;

			// Six time slots are filled according to the display mode. A mode with no case here,
			// such as HorseRatings, leaves every slot at RaceTime.Zero.
			switch( HorseListView.DefaultSettings.RatingsDisplayMode )
			{
				case RatingsMode.RaceTimes:
					fractional_time_10_to_twelf = this.ppline.Leader;
					fractional_time_9_to_twelf = this.ppline.SecondPlace;
					fractional_time_8_to_twelf = this.ppline.ThirdPlace;
					fractional_time_7_to_twelf = this.ppline.FourthPlace;
					fractional_time_6_to_twelf = this.ppline.FifthPlace;
					fractional_time_line = this.ppline.FinishTime;
					break;
				case RatingsMode.HorseTimes:
					fractional_time_10_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 37792 )];
					fractional_time_9_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 37829 )];
					fractional_time_8_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 37866 )];
					fractional_time_7_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 37903 )];
					fractional_time_6_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 37940 )];
					fractional_time_line = (RaceTime)this.ppline[StringTable.GetString( 37987 )];
					break;
				// In the internal modes a non-dirt race puts its two fractions in the 10 and 9
				// slots. A dirt race puts them one slot later, in 9 and 8. Slot 6 stays zero in
				// these modes.
				case RatingsMode.RaceInternals:
					if( !this.ppline.Surface.IsDirt )
					{
						fractional_time_10_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38022 )];
						fractional_time_9_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38122 )];
					}
					else
					{
						fractional_time_9_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38022 )];
						fractional_time_8_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38122 )];
					}
					fractional_time_line = (RaceTime)this.ppline[StringTable.GetString( 38222 )];
					break;
				case RatingsMode.HorseInternals:
					if( !this.ppline.Surface.IsDirt )
					{
						fractional_time_10_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38071 )];
						fractional_time_9_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38171 )];
					}
					else
					{
						fractional_time_9_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38071 )];
						fractional_time_8_to_twelf = (RaceTime)this.ppline[StringTable.GetString( 38171 )];
					}
					fractional_time_line = (RaceTime)this.ppline[StringTable.GetString( 38279 )];
					break;
			}

			RaceTime fractional_nom_10_to_twelf = RaceTime.Zero;
			RaceTime fractional_nom_9_to_twelf = RaceTime.Zero;
			RaceTime fractional_nom_closing = RaceTime.Zero;
			// At up to 8.5 furlongs the first two slots are shown, with slot 6 as the closing time
			// for non-dirt or slot 8 for dirt. Longer races shift one slot later. In RaceTimes
			// mode, a 6-furlong dirt race shows Leader, SecondPlace and ThirdPlace, and a
			// 9-furlong race shows SecondPlace, ThirdPlace and FourthPlace.
			if( this.ppline.RaceDistance.Feet <= 8.5f * Distance.ONE_FURLONG )
			{
				fractional_nom_10_to_twelf = fractional_time_10_to_twelf;
				fractional_nom_9_to_twelf = fractional_time_9_to_twelf;
				if( !this.ppline.Surface.IsDirt )
				{
					fractional_nom_closing = fractional_time_6_to_twelf;
				}
				else
				{
					fractional_nom_closing = fractional_time_8_to_twelf;
				}
			}
			else
			{
				fractional_nom_10_to_twelf = fractional_time_9_to_twelf;
				fractional_nom_9_to_twelf = fractional_time_8_to_twelf;
				
				fractional_nom_closing = fractional_time_7_to_twelf;
			}

			// Fifths are aligned on the colon. Tenths are right-aligned, and all four points move
			// 2.5 to the right.
			RaceTime.DisplayMode display_mode = HorseListView.DefaultSettings.TimesDisplayMode == TimesMode.Fifths ? RaceTime.DisplayMode.Fifths : RaceTime.DisplayMode.Tenths;
			PrintContext.TextAlignment alignment = display_mode == RaceTime.DisplayMode.Fifths ? PrintContext.TextAlignment.Colon : PrintContext.TextAlignment.Right;

			PointF single_fractional_point = data_points[StringTable.GetString( 36777 )];
			PointF two_fractional_point_1 = data_points[StringTable.GetString( 36798 )];
			PointF two_fractional_point_2 = data_points[StringTable.GetString( 51404 )];
			PointF single_line_point = data_points[StringTable.GetString( 36592 )];

			if( display_mode == RaceTime.DisplayMode.Tenths )
			{
				single_fractional_point.X += 2.5f;
				two_fractional_point_1.X += 2.5f;
				two_fractional_point_2.X += 2.5f;
				single_line_point.X += 2.5f;
			}

			e.DrawString( fractional_nom_10_to_twelf.ToString( display_mode ), ReportFonts.MicroRegularFont, single_fractional_point, alignment );
			e.DrawString( fractional_nom_9_to_twelf.ToString( display_mode ), ReportFonts.MicroRegularFont, two_fractional_point_1, alignment );
			// The closing time is skipped when it equals the finish time, so the same value is not
			// printed twice.
			if( RaceTime.AreNotEqual( fractional_nom_closing, this.ppline.FinishTime ) )
			{
				e.DrawString( fractional_nom_closing.ToString( display_mode ), ReportFonts.MicroRegularFont, two_fractional_point_2, alignment );
			}
			e.DrawString( fractional_time_line.ToString( display_mode ), ReportFonts.MicroRegularFont, single_line_point, alignment );
		}

		/// <summary>
		/// DrawRatingValues - draws the foreign track level, grade and purse.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void DrawRatingValues( PrintContext e )
		{
			HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
			string levelText = this.ppline.ForeignTrackLevel.ToString();
			// A zero level, grade or purse is printed as a string-table placeholder instead of 0.
			if ( ppline.ForeignTrackLevel == 0 )
				levelText = StringTable.GetString( 36009 );
			string gradeText = this.ppline.ForeignTrackGrade.ToString();
			if ( this.ppline.ForeignTrackGrade == 0 )
				gradeText = StringTable.GetString( 36009 );
			string purseText = this.ppline.ForeignTrackPurse.ToString();
			if ( this.ppline.ForeignTrackPurse == 0 )
				purseText = StringTable.GetString( 36009 );
            e.DrawString( levelText, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51425 )], PrintContext.TextAlignment.Right );
            e.DrawString( gradeText, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51468 )], PrintContext.TextAlignment.Right );
			e.DrawString( StringTable.GetString( 36006 ), ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51509 )] );
			e.DrawString( purseText, ReportFonts.MicroRegularFont, data_points[StringTable.GetString( 51544 )] );
		}

		protected virtual void DrawCompanyLineEntries( PrintContext e )
		{
			// A plain context has no zoom and always qualifies. A scaled context must be at Normal
			// zoom or below, which matches the condition under which Draw fits the entries.
			ScaledPrintContext e2 = e as ScaledPrintContext;

			if( HorseListView.DefaultSettings.ShowCompanyLine )
			{
				if( e2 == null || PrintZoom.ToFloat( e2.PrintZoom ) <= PrintZoom.ToFloat( PrintZoom.Normal ) )
				{
					HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
					// Setting the write location here lets the following draws, which pass no
					// point, run one after another from the company-line start.
					e.NextWriteLocation = data_points[StringTable.GetString( 37245 )];
					// Relies on companyLineEntries having been filled by FitCompanyLine. It also
					// indexes max_claim_affecting_race_conditions with the same i, so the two
					// arrays are expected to line up.
					for( int i = 0; i < this.companyLineEntries.Length; ++i )
					{
						e.DrawString( this.companyLineEntries[i].Text, this.max_claim_affecting_race_conditions[i] ? ReportFonts.MicroBoldFont : ReportFonts.MicroRegularFont );
						// The position steps back 0.5 horizontally so the code sits close to the
						// entry text.
						e.IncrementPosition( -0.5f, 0 );

						e.DrawString( this.companyLineEntries[i].Code, ReportFonts.MicroRegularFont );

						e.DrawString( this.companyLineEntries[i].Length, ReportFonts.MicroRegularFont );
					}
				}
			}
		}

		protected virtual void DrawCommentText( PrintContext e )
		{
			// Nothing is printed when the constructor built an empty comment, for example when
			// HideExtraCommentLine is set and no trainer note applied.
			if( beyerComment.Length > 0 )
			{
				if( Visible )
				{
					if( !this.mHorse.IsScratched )
					{
						HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
						// As in DrawCompanyLineText, the bold-line height puts the comment one
						// line below its point, in the space GetSize reserves.
						float character_height = e.MeasureString( StringTable.GetString( 51975 ), ReportFonts.MicroBoldFont ).Height;
						e.DrawString( beyerComment.ToString(), ReportFonts.MicroRegularFont, new PointF( data_points[StringTable.GetString( 51383 )].X, data_points[StringTable.GetString( 51383 )].Y + character_height ) );
					}
				}
			}
        }

        protected virtual void DrawPositionText( PrintContext e )
        {
            HorseListView.PointOffsetTable data_points = HorseListView.BoldSymbolPoints;
            string position_text = string.Empty;
            int rank = ppline.ForeignTrackRank;
            // A rank of -1 prints nothing. 998 and 999 print fixed string-table texts, and every
            // other value prints as a number.
            switch ( rank )
            {
                case -1:
                    position_text = string.Empty;
                    break;
                case 998:
                    position_text = StringTable.GetString( 51982 );
                    break;
                case 999:
                    position_text = StringTable.GetString( 36009 );
                    break;
                default:
                    position_text = ppline.ForeignTrackRank.ToString();
                    break;
            }
            e.DrawString( position_text, ReportFonts.MicroBoldFont, data_points[StringTable.GetString( 37422 )], PrintContext.TextAlignment.Right );
        }
		#endregion

		#region Size

		/// <summary>
        /// GetSize - determine the height in inches that this horse would occupy... the height is used
        /// to determine which horses will fit in the pages.
        /// </summary>
        /// <param name="painter"></param>
        /// <returns></returns>
        public override SizeF GetSize( TextMeasurer painter )
        {
            // Hidden or scratched horses take no height, so the pagination leaves no room for
            // them.
            if ( !Visible || this.mHorse.IsScratched )
                return SizeF.Empty;

            // The first computed size is kept. Later calls return it even if settings or the
            // comment would now give a different height.
            if ( cachedSize != SizeF.Empty )
                return cachedSize;

            // The base height is one bold line. With a bold height of 0.15, a regular height of
            // 0.13, a comment and a long layoff, the total is 0.15 + 0.13 + 0.25 = 0.53.
            float height = painter.MeasureString( StringTable.GetString( 51975 ), ReportFonts.MicroBoldFont ).Height;

            // A comment line or a foreign track line adds the height of one more line in the regular font.
            if( this.beyerComment.Length > 0 || this.ppline.IsForeignTrack )
            {
                float smallFontHeight = painter.MeasureString( StringTable.GetString( 51975 ), ReportFonts.MicroRegularFont ).Height;
                height += smallFontHeight;
            }

            // The extra 0.25 matches the downward shift DrawSeparatorLine makes for a long layoff.
            if( this.display_second_race_layoff_indicator )
                height += 0.25f;

            // The width is set to PrintPage.ScreenDpi. FillBackground uses it as the width of the
            // background rectangle.
            cachedSize = new SizeF( PrintPage.ScreenDpi, height );
            return cachedSize;
        }
        #endregion
	}
}
