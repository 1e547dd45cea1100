/*
 * Keeps a horse's workouts in one ArrayList, in the order they are added. The list can be counted,
 * indexed and enumerated, but it offers no removal or reordering.
 */
using System;
using System.Collections;

namespace MIROLIX.Common.Types
{
    public class WorkoutCollection : IEnumerable
    {
        private ArrayList _workouts = new ArrayList();

        public void Add(Workout workout)
        {
            this._workouts.Add(workout);
        }

        public int Count
        {
            get { return this._workouts.Count; }
        }

        public Workout this[int index]
        {
            get { return (Workout)this._workouts[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return this._workouts.GetEnumerator();
        }
    }
}
