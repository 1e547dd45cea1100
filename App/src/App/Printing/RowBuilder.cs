/*
 * Assembles a HorseListView for one horse. It adds a header entry, then one PastPerformanceRow per
 * past-performance line, with workout blocks placed before each line when the interleaved mode is
 * on. Any workouts left over are appended in blocks at the end. The factory methods are virtual so
 * a subclass can supply other element types. The basket sets visibility first for each row, then
 * for the whole list.
 */
using System;
using System.Windows.Forms;
using MIROLIX.Common.Types;
using MIROLIX.Common.Controls;

namespace App.Printing
{
	internal class RowBuilder
	{
		public virtual RaceHeaderItem CreateRaceHeader(MIROLIX.Common.Types.Race race)
		{
			return new RaceHeaderItem(race);
		}

		public virtual HorseListView BuildHorseList(Horse horse, Basket basket, int linesPerBlock)
		{
			HorseListView horseListView = CreateRow(horse);
			horseListView.Add(CreateHeaderItem(horse));
			int lineIndex = 0;
			int workoutIndex = 0;
			foreach (PPLine item in horse.PPLines)
			{
				if (HorseListView.DefaultSettings.WorkoutDisplayMode == WorkoutDisplayMode.Interleaved)
				{
					int blockStart = 0;
					// Takes the workouts dated after the current line, in chunks of at most
					// linesPerBlock. It stops at the first workout that is not newer, so the
					// remaining workouts wait for later lines. For example, 7 newer workouts with
					// 3 per block add blocks of 3, 3 and 1.
					while (workoutIndex < horse.Workouts.Count && horse.Workouts[workoutIndex].Date > item.Date)
					{
						blockStart = workoutIndex;
						while (workoutIndex - blockStart < linesPerBlock && workoutIndex < horse.Workouts.Count && horse.Workouts[workoutIndex].Date > item.Date)
						{
							workoutIndex++;
						}
						horseListView.Add(CreateGroup(horse, blockStart, Math.Min(linesPerBlock, workoutIndex - blockStart)));
					}
				}
				// lineIndex counts past-performance lines and becomes the row's index into them.
				PastPerformanceRow pastPerformanceRow = CreateWorkoutItem(horse, lineIndex++);
				pastPerformanceRow.Visible = basket.Visible(item);
				horseListView.Add(pastPerformanceRow);
			}
			// Unconsumed workouts (all of them when not interleaved) follow in blocks of
			// linesPerBlock. The count for the last block is not clipped: with 5 left and 3 per
			// block, the second block still asks for 3 lines.
			lineIndex = workoutIndex;
			while (lineIndex < horse.Workouts.Count)
			{
				HorseWorkoutsBlock workoutsBlock = CreateGroup(horse, lineIndex, linesPerBlock);
				horseListView.Add(workoutsBlock);
				lineIndex += linesPerBlock;
			}
			horseListView.ApplyVisibilityFilter(basket);
			return horseListView;
		}

		protected virtual HorseListView CreateRow(Horse horse)
		{
			return new HorseListView(horse);
		}

		protected virtual HorseProgramEntry CreateHeaderItem(Horse horse)
		{
			return new HorseProgramEntry(horse);
		}

		protected virtual PastPerformanceRow CreateWorkoutItem(Horse horse, int index)
		{
			return new PastPerformanceRow(horse, index);
		}

		protected virtual HorseWorkoutsBlock CreateGroup(Horse horse, int startIndex, int linesPerBlock)
		{
			return new HorseWorkoutsBlock(horse, startIndex, linesPerBlock);
		}

		/// <summary>
		/// Uses the default number of workout lines per block.
		/// </summary>
		internal HorseListView BuildHorseList(Horse horse, Basket basket)
		{
			return BuildHorseList(horse, basket, HorseWorkoutsBlock.DefaultLinesPerBlock);
		}
	}
}
