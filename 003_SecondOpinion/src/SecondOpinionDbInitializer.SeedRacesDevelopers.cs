/*
 * Fills two lookup tables, races and app developer records, for a new database by adding entities
 * with fixed IDs to the context passed in. Each method only stages entities with Add, and Entity
 * Framework writes them when the caller later saves the context. Calling either method twice
 * before saving would add two entities with the same key. Every row takes dt as both its created
 * and updated time, so all seeded rows share one timestamp.
 */
using S3DSEncDec;
using SecondOpinion.Helpers;
using System;
using System.Data.Entity;
using System.Data.Entity.Validation;

namespace SecondOpinion
{
    public partial class SecondOpinionDbInitializer
        : CreateDatabaseIfNotExists<SecondOpinionDbContext>
    {
        #region Seed Race
        /// <summary>
        /// Adds six races with IDs 1 through 6, in that order. CreatedDt and UpdatedDt both equal
        /// dt, so a seeded race reads as never edited.
        /// </summary>
        private void SeedRace(SecondOpinionDbContext context, DateTime dt)
        {
            // Race IDs are set explicitly as 1 to 6; records elsewhere that refer to a race by
            // number depend on these values staying the same across each newly created database.
            var race = new Race { RaceID = 1, Name = "Asian", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race);
            var race2 = new Race { RaceID = 2, Name = "Black or African American", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race2);
            var race3 = new Race { RaceID = 3, Name = "Native Hawaiian or Other Pacific Islander", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race3);
            var race4 = new Race { RaceID = 4, Name = "White", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race4);
            var race5 = new Race { RaceID = 5, Name = "American Indian or Alaska Native", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race5);
            var race6 = new Race { RaceID = 6, Name = "Hispanic or Latino", CreatedDt = dt, UpdatedDt = dt };
            context.Races.Add(race6);
        }
        #endregion

        #region Seed RstAppDevelopers
        /// <summary>
        /// Adds four developer records with IDs 1 to 4. AppName is not unique here: IDs 1 and 3
        /// both use SOMobileEnterprise and differ only by developer name and key.
        /// </summary>
        private void SeedRstAppDevelopers(SecondOpinionDbContext context, DateTime dt)
        {
            // Each record pairs an app name with its own AppDeveloperKey, and no two of the four
            // keys are the same.
            var developer = new RstAppDeveloper
            {
                RstAppDeveloperID = 1,
                AppName = "SOMobileEnterprise",
                DeveloperName = "Developer One",
                AppDeveloperKey = "APP_DEVELOPER_KEY_1",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.RstAppDevelopers.Add(developer);
            var developer2 = new RstAppDeveloper
            {
                RstAppDeveloperID = 2,
                AppName = "FormPlugins",
                DeveloperName = "Developer Team",
                AppDeveloperKey = "APP_DEVELOPER_KEY_2",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.RstAppDevelopers.Add(developer2);
            var developer3 = new RstAppDeveloper
            {
                RstAppDeveloperID = 3,
                AppName = "SOMobileEnterprise",
                DeveloperName = "Developer Two",
                AppDeveloperKey = "APP_DEVELOPER_KEY_3",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.RstAppDevelopers.Add(developer3);
            var developer4 = new RstAppDeveloper
            {
                RstAppDeveloperID = 4,
                AppName = "PPPlus",
                DeveloperName = "Developer Three",
                AppDeveloperKey = "APP_DEVELOPER_KEY_4",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            // Nothing here calls SaveChanges, so these records exist only in the context until the
            // caller saves it.
            context.RstAppDevelopers.Add(developer4);
        }
        #endregion
    }
}
