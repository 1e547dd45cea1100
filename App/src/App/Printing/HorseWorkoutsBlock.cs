/*
 * Prints one horse's recent workouts as a block of at most a set number of lines, starting at a
 * given index into the horse's workout list. The constructor copies that slice into WorkoutLine
 * objects and fixes the block's top offset and first-block flag. GetSize and Draw both read the
 * shared HorseListView settings, and both yield nothing for a scratched horse or a block starting
 * past the visible workout count.
 */
using System;
using System.Drawing;
using MIROLIX.Common.Types;
using MIROLIX.Common;
using MIROLIX.Common.Controls;

namespace App.Printing {
	public class HorseWorkoutsBlock : PrintElement {
		private Horse m_horse = null;
		private int m_position = 0;
		/// <summary>
		/// Extra vertical space added to both the drawing start point and the reported height; set
		/// only by the constructor.
		/// </summary>
		private float m_topOffset = 0;
		public static int DefaultLinesPerBlock = 6;
		private int m_linesPerBlock = HorseWorkoutsBlock.DefaultLinesPerBlock;

		private System.Collections.ArrayList m_lines = new System.Collections.ArrayList();
		private bool m_isFirstBlock = true;

		/// <summary>
		/// Result of the last GetSize computation; Empty means it has not been computed yet.
		/// </summary>
		System.Drawing.SizeF m_cachedSize = System.Drawing.SizeF.Empty;

		public class WorkoutLine {
			private Workout m_workout;
			public WorkoutLine(Workout w) {
				m_workout = w;
			}

			public void DrawWorkout(PrintElement.PrintContext gr) {
				ushort Post = (ushort)m_workout.Weight;
				bool isPost = (Post == 1);

				// Flags that are off leave empty strings, so every format placeholder still
				// receives a value.
				string postStr = "";
				string trckStr = "";

				if (isPost) {
					postStr = "//"; 	// Double slash means priteren
				}
				if (m_workout.OnTrainingTrack) {
					trckStr = "TRK"; 	// TRK means training track
				}
				string workoutString = string.Format(StringTable.Get(55380), new object[]{
									postStr,
									m_workout.Date.ToString(StringTable.Get(55447)),
									m_workout.Track.MixedCaseAbbreviation,
									m_workout.Surface.SurfaceString,
									trckStr,
									m_workout.Distance.ToShortString(),
									m_workout.TrackCondition.Code,
									m_workout.Time,
									m_workout.Flags});
				gr.DrawString(workoutString, ReportFonts.MicroRegularFont);

				// The second string is drawn 0.15 lower, and NextWriteLocation's Y is then set
				// back by the same amount, so the next line keeps the first string's baseline.
				PointF p2 = new PointF(gr.NextWriteLocation.X, gr.NextWriteLocation.Y+0.15f);
				gr.DrawString(string.Format(StringTable.Get(29785), Post, m_workout.Rating), ReportFonts.TinyRegularFont, p2);
				gr.NextWriteLocation = new PointF(gr.NextWriteLocation.X, p2.Y-0.15f);

			}
		}

		public HorseWorkoutsBlock(MIROLIX.Common.Types.Horse h, int positionInAll, int number) {
			m_horse = h;
			m_linesPerBlock = number;
			m_position = positionInAll;
			
			// Only the block at index 0 gets the 0.3 offset, and only in Embedded mode when the
			// horse has PP lines.
			if (positionInAll == 0 && HorseListView.DefaultSettings.WorkoutDisplayMode == MIROLIX.Common.Controls.WorkoutDisplayMode.Embedded && h.PPLines.Count > 0)
				m_topOffset = 0.3f;
				
			// True once positionInAll reaches number: with number 6, position 3 gives 1 + 0 = 1
			// and stays first, while position 6 gives 1 + 1 = 2 and is not first. A number of 0
			// throws on the division.
			if (1 + positionInAll / number > 1) m_isFirstBlock = false;

			// Takes at most number workouts from positionInAll on: with 8 workouts, position 6 and
			// number 6, only indices 6 and 7 are added.
			for (int i=positionInAll; i-positionInAll<number && i<h.Workouts.Count; i++) {
				m_lines.Add(new WorkoutLine(h.Workouts[i]));
			}
		}

		public override void Draw(PrintElement.PrintContext e) {
			//Don't draw if:
			//	The horse is scratched
			//	We aren't in the currently visible section
			if (m_horse.IsScratched ||
				m_position >= HorseListView.DefaultSettings.WorkoutsVisible) return;

			HorseListView.PointOffsetTable tempPositions = HorseListView.SpacingPoints;
			PointF newPoint = new PointF(tempPositions[StringTable.Get(51611)].X, tempPositions[StringTable.Get(51611)].Y + m_topOffset);
			e.NextWriteLocation = newPoint;

			// Without the heading, the cursor still advances by the heading's width less 0.75.
			if ((m_isFirstBlock || HorseListView.DefaultSettings.WorkoutDisplayMode == WorkoutDisplayMode.Embedded) && HorseListView.DefaultSettings.WorkoutsVisible > 0) {
				e.DrawString("Recent Works", ReportFonts.MicroBoldFont, newPoint);
			} else {
				SizeF size = e.MeasureString("Recent Works", ReportFonts.MicroBoldFont);
				e.IncrementPosition(size.Width - 0.75f, 0);
			}

			for (int i=0; i<m_linesPerBlock && i < m_lines.Count && i+m_position < HorseListView.DefaultSettings.WorkoutsVisible; i++) {
				((WorkoutLine)m_lines[i]).DrawWorkout(e);
				e.IncrementPosition(3.0f, 0);
			}
		}

		public override SizeF GetSize(PrintElement.TextMeasurer e) {
			if (m_horse.IsScratched ||
				m_position >= HorseListView.DefaultSettings.WorkoutsVisible)  return System.Drawing.SizeF.Empty;
			// The Empty result for hidden blocks is returned before this check and is never
			// cached.
			if (m_cachedSize != System.Drawing.SizeF.Empty) return m_cachedSize;

			m_cachedSize = new SizeF(PrintPage.ScreenDpi, e.MeasureString(StringTable.Get(46496), ReportFonts.MicroRegularFont).Height + m_topOffset);
			return m_cachedSize;

		}


	
	}
}
