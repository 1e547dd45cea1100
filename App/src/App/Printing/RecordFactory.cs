/*
 * Builds Race, Horse, PPLine and Workout objects from a record's split fields, passing the version
 * and data set straight to their constructors. Every method is virtual, so a subclass can return
 * objects of its own types instead.
 */
using System;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;

namespace App.Printing
{
    internal class RecordFactory
    {
        public RecordFactory()
        {
        }

        public virtual Race CreateRace(
            Version version,
            string[] fields,
            RacingDataSet dataSet)
        {
            return
                new Race(
                    version, 
                    fields, 
                    dataSet
                    );
        }

        /// <summary>
        /// Unlike CreateRace, no version is passed, and PPLine and Workout below take no data set.
        /// </summary>
        public virtual Horse CreateHorse(
            string[] fields,
            RacingDataSet dataSet)
        {
            return
                new Horse(
                    fields, 
                    dataSet
                    );
        }

        public virtual PPLine CreatePPLine(
            Version version,
            string[] fields)
        {
            return
                new PPLine(
                    version, 
                    fields
                    );
        }

        public virtual Workout CreateWorkout(
            Version version,
            string[] fields)
        {
            return
                new Workout(
                    version, 
                    fields
                    );
        }
    }

}
