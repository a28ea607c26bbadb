/*
 * Upgrades the schema of a local SQLite database through a series of independent static steps that
 * all work on the shared connection MGMDatabase.DbConnection. Most steps read a table's column
 * list with GetTableInfo and issue ALTER TABLE ... ADD only for names not yet listed, so a step
 * can run again over a database that already has some of its columns. A few steps rebuild a table
 * instead: they rename it, create it again from its entity class with CreateTable, copy rows
 * across with INSERT ... SELECT, and drop the renamed copy. Most failures are logged and
 * swallowed, but Migrate rethrows, and MigrateV231 and MigrateV25 let exceptions escape. No step
 * calls another, so the caller decides their order.
 */
using SQLite;
using System;
using System.Linq;
using Bratero.CustomerAuditApplication;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Common.Core;

namespace RalmeMex.DataServices.Repositories.MIgrations
{
    /// <summary>
    /// Holds only static methods and no fields, so it keeps no state of its own. Each step with a
    /// body reaches the database through MGMDatabase.DbConnection and sees whatever schema the
    /// earlier steps left on it. Some steps depend on columns that other steps add. For example,
    /// MigrateV18 reads DynamicCorrectiveActionId from the old CorrectiveActionResponse table, and
    /// Migrate12To15 is the step here that adds that column.
    /// </summary>
    public class InitialMigration
    {
        /// <summary>
        /// Rebuilds Department under a new layout, adds new tables and columns, and always
        /// recreates Checklist at the end. A failure is logged and not rethrown. Steps done before
        /// the failure stay applied, and the steps after it are skipped.
        /// </summary>
        public static void Migrate12To15()
        {
            // The first statement, the RENAME, throws when Department is absent or when a table
            // named OldDepertment already exists. In either case control goes straight to the
            // catch, none of the new tables below are created on this run, and only the finally
            // block still runs.
            try
            {

                // The old ListAreaNameId column feeds the new ListAreaTextId column. The other
                // columns keep their names.
                string ExistingDepertment = @"Insert into Department (Key,ListAreaName,ListAreaTextId,IconUri,IconUpdatedDateTime,CustomIconLocalPath) select Key,ListAreaName,ListAreaNameId,IconUri,IconUpdatedDateTime,CustomIconLocalPath from OldDepertment";

                // The order is rename, create, copy, drop. The rename must come first so
                // CreateTable<Department> builds a fresh table under the original name. The old
                // rows must be copied before OldDepertment is dropped, or they are lost.
                MGMDatabase.DbConnection.Execute("ALTER TABLE Department RENAME TO OldDepertment");
                // The new table's columns come from the Department entity class. Every target
                // column named in the INSERT above must therefore exist on that class, or the copy
                // on the next line throws and OldDepertment is left in place.
                MGMDatabase.DbConnection.CreateTable<Department>();
                // Worked example: an OldDepertment row whose ListAreaNameId is 7 lands in the new
                // table with ListAreaTextId 7, and its Key, ListAreaName, IconUri,
                // IconUpdatedDateTime and CustomIconLocalPath are carried over unchanged. A column
                // of the new table that the INSERT does not list takes that column's default, or
                // NULL.
                MGMDatabase.DbConnection.Execute(ExistingDepertment);
                // IF EXISTS makes this drop do nothing, instead of raising an error, when
                // OldDepertment is already gone.
                MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldDepertment");

                // With sqlite-net, CreateTable<T> creates the table only when it is missing and
                // otherwise adds any mapped columns that the existing table lacks. Repeating these
                // calls therefore keeps the rows already in the translation tables.
                MGMDatabase.DbConnection.CreateTable<TextValueTranslation>();
                MGMDatabase.DbConnection.CreateTable<FoodItemTranslation>();
                MGMDatabase.DbConnection.CreateTable<CodeValueTranslation>();
                MGMDatabase.DbConnection.CreateTable<TrainingTranslation>();

                // These template tables and MGMDatabaseVersion are created here as empty tables
                // when missing. No method in this class writes a row to MGMDatabaseVersion.
                MGMDatabase.DbConnection.CreateTable<ChecklistTemplate>();
                MGMDatabase.DbConnection.CreateTable<ExpiryAlertTemplate>();
                MGMDatabase.DbConnection.CreateTable<QuestionTemplate>();
                MGMDatabase.DbConnection.CreateTable<ResponseTemplate>();
                MGMDatabase.DbConnection.CreateTable<CorrectiveActionTemplate>();
                MGMDatabase.DbConnection.CreateTable<FoodItemTemplate>();
                MGMDatabase.DbConnection.CreateTable<MGMDatabaseVersion>();

                // The column list is read once, before any ALTER runs. Each check tests a
                // different column name, so this earlier snapshot is enough. The existence checks
                // let the whole method run again without trying to add a column twice.
                var checklisttableinfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveAction");
                // A null snapshot skips both CorrectiveAction adds. The name test uses
                // string.Equals, which is ordinal and case-sensitive, so the spelling in each
                // check must match the stored column name letter for letter.
                if (checklisttableinfo != null)
                    if (!checklisttableinfo.Any(dc => dc.Name.Equals("CorrectiveActionTrainingId")))
                    {
                        // Under SQLite's type-name rules, the type int gives the new column
                        // INTEGER affinity. Rows already in CorrectiveAction read NULL in this
                        // column until something writes it.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add CorrectiveActionTrainingId int");
                    }
                if (checklisttableinfo != null)
                    if (!checklisttableinfo.Any(dc => dc.Name.Equals("PhotoRequirementId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add PhotoRequirementId int");
                    }

                var responsetableinfo = MGMDatabase.DbConnection.GetTableInfo("QuestionResponse");
                if (responsetableinfo != null)
                    if (!responsetableinfo.Any(dc => dc.Name.Equals("ResponseCompliant")))
                    {
                        // bool is not a SQLite storage class. Its name matches none of the
                        // affinity keywords, so the column gets NUMERIC affinity, and a C# true
                        // written through sqlite-net is stored as the integer 1.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add ResponseCompliant bool");
                    }
                // Both CorrectiveActionResponse columns are tested against this one snapshot,
                // taken before either is added. MigrateV18 later reads DynamicCorrectiveActionId
                // from the renamed copy of this table, so this add has to have happened before
                // that rebuild runs.
                var correcteactionresponsetableinfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveActionResponse");
                if (correcteactionresponsetableinfo != null)
                    if (!correcteactionresponsetableinfo.Any(dc => dc.Name.Equals("DynamicCorrectiveActionId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionResponse Add DynamicCorrectiveActionId int");
                    }
                if (correcteactionresponsetableinfo != null)
                    if (!correcteactionresponsetableinfo.Any(dc => dc.Name.Equals("IsDynamicCorrectiveAction")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionResponse Add IsDynamicCorrectiveAction bool");
                    }

                // varchar gives ResponseText TEXT affinity, because the type name contains CHAR.
                // Migrate later copies this column by name from the old QuestionResponseOption
                // table.
                var resptableinfo = MGMDatabase.DbConnection.GetTableInfo("QuestionResponseOption");
                if (resptableinfo != null)
                    if (!resptableinfo.Any(dc => dc.Name.Equals("ResponseText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add ResponseText varchar");
                    }

                // All eight ChecklistQuestion checks share this snapshot. Migrate's
                // ChecklistQuestion copy reads PhotoLocalPath, Text, HelpText, TrainingId,
                // MinimumPreferred and several others by name from the old table, so those columns
                // must exist before that copy runs.
                var checklistquestiontable = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("PhotoLocalPath")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add PhotoLocalPath varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("Text")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add Text varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("HelpText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add HelpText varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("TrainingId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add TrainingId int");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("LocalizedQuestionTrainingName")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add LocalizedQuestionTrainingName varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("LocalizedQuestionTrainingDescription")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add LocalizedQuestionTrainingDescription varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("LocalizedQuestionTrainingUrl")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add LocalizedQuestionTrainingUrl varchar");
                    }
                if (checklistquestiontable != null)
                    if (!checklistquestiontable.Any(dc => dc.Name.Equals("MinimumPreferred")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add MinimumPreferred int");
                    }

                var deviceconfigtableinfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                // This gates on column count, not on a column name. With 28 or fewer columns
                // TemperatureScaleDisplay is added; with 29 or more it is skipped. For example, a
                // table with 28 columns grows to 29, so a second run skips the add.
                if (deviceconfigtableinfo != null)
                    if (deviceconfigtableinfo.Count <= 28)
                    {
                        // varchar gives TemperatureScaleDisplay TEXT affinity. Configuration rows
                        // already present read NULL for it.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add TemperatureScaleDisplay varchar");
                    }
            }
            catch (Exception exception)
            {
                // The error is logged and not rethrown, so the caller carries on with whatever
                // partial schema exists at this point.
                exception.Log("Migrate12To15");
            }
            finally
            {
                //As this is local database we can drop this table which not needed any migration.
                MGMDatabase.DbConnection.DropTable<Checklist>();
                // DropTable and then CreateTable leave Checklist built from its entity class with
                // no rows, whether or not the try succeeded. The finally has no catch of its own,
                // so an exception from either of these two calls leaves the method and reaches the
                // caller.
                MGMDatabase.DbConnection.CreateTable<Checklist>();
            }
        }

        /// <summary>
        /// Release 16 restructure. Eight tables are renamed to Old*, recreated from the entity
        /// classes, refilled from the Old* copies, and then the copies are dropped. Parent keys
        /// move from ParentKey-style columns into the new *PK columns.
        /// </summary>
        public static void Migrate()
        {
            // The statement strings are only assembled in this first part. Nothing touches the
            // database until the renames inside the inner try, so a failure while building the
            // strings leaves the schema as it was.
            try
            {
                //Changes done for Release 16.0 - Table structure change - start

                var ExistingUserComments = @"INSERT INTO UserComments(Key,ChecklistPK,QuestionPK, CommentTimestamp, CommentUser,CommentText, ImageFileName, PhotoLocalPath) SELECT Key,ParentChecklistKey,ParentQuestionKey, CommentTimestamp, CommentUser,CommentText, ImageFileName, PhotoLocalPath FROM OldUserComments";

                // The FoodItem SELECT is built in three pieces: this prefix, one source column
                // name chosen from the app version, and the tail appended afterwards. QuestionPK
                // on the new table takes the old ParentKey value.
                var ExistingFoodItem = @"INSERT INTO FoodItem(Key,QuestionPK,Id, FoodItemTextId, FoodItemType,ComplianceTemperatureLow, ComplianceTemperatureHigh, PreferredTemperatureLow, PreferredTemperatureHigh) SELECT Key, ParentKey, Id, FoodItemTextId, ";
                // On a version string containing "1.17", the old FoodItem table is read from a
                // column named Type. Otherwise it is read from FoodItemType. Only the SELECT side
                // changes; the target column is always FoodItemType.
                var releaseNumber = Settings.AppVersion;
                // Contains is a plain case-sensitive substring test. An AppVersion that contains
                // 1.17 takes the Type branch, and any other string, for example one containing
                // 1.16, takes FoodItemType. A null AppVersion throws here, before any table is
                // renamed, and the outer catch logs and rethrows it.
                if (releaseNumber.Contains("1.17"))
                {
                    // The trailing comma and space keep the column list well formed when the tail
                    // is appended below.
                    ExistingFoodItem += "Type, ";
                }
                else
                {
                    ExistingFoodItem += "FoodItemType, ";
                }
                // Full result on the FoodItemType branch: SELECT Key, ParentKey, Id,
                // FoodItemTextId, FoodItemType, then the four temperature columns, FROM
                // OldFoodItem. That is nine source columns for the nine target columns, paired by
                // position.
                ExistingFoodItem += "ComplianceTemperatureLow, ComplianceTemperatureHigh, PreferredTemperatureLow, PreferredTemperatureHigh FROM OldFoodItem";

                // QuestionPK takes the old ParentKey, and the other sixteen columns keep their
                // names. INSERT ... SELECT pairs the two lists by position, so both must keep the
                // same length and order when a column is added to one of them.
                var ExistingQuestionResponse = @"INSERT INTO QuestionResponse(Key, QuestionPK, ResponseTimestamp, ResponseUser, ResponseValue, ResponseValue2, " +
                                                   "ResponseKey, SelectedFoodItem, SelectedFoodItemId, SelectedFoodComplianceTemperatureLow, SelectedFoodComplianceTemperatureHigh, " +
                                                   "SelectedFoodPreferredTemperatureLow, SelectedFoodPreferredTemperatureHigh, SelectedFoodItemBluetoothThermometerUsed, ResponseCompliant, ImageFileName, SaveTemperatureQuestionTime) " +
                                                   "SELECT Key, ParentKey, ResponseTimestamp, ResponseUser, ResponseValue, ResponseValue2, ResponseKey, " +
                                                   "SelectedFoodItem, SelectedFoodItemId, SelectedFoodComplianceTemperatureLow, SelectedFoodComplianceTemperatureHigh," +
                                                   "SelectedFoodPreferredTemperatureLow, SelectedFoodPreferredTemperatureHigh, SelectedFoodItemBluetoothThermometerUsed, ResponseCompliant, ImageFileName, SaveTemperatureQuestionTime FROM OldQuestionResponse";

                // Only ParentKey is renamed here, to QuestionPK. ResponseKey and the six other
                // columns are copied under their own names.
                var ExistingQuestionResponseOption = @"INSERT INTO QuestionResponseOption(Key, ResponseKey, QuestionPK, ResponseCompliant, ResponseText, ResponseTextId, Sort, PhotoRequirement) " +
                                                         "SELECT Key, ResponseKey, ParentKey, ResponseCompliant, ResponseText, ResponseTextId, Sort, PhotoRequirement FROM OldQuestionResponseOption";

                // Key is in neither list, so the old Key values are not carried over. Each copied
                // row gets whatever Key the new table gives a row that does not supply one.
                // ParentKey moves into QuestionResponsePK.
                var ExistingCorrectiveActionResponse = @"INSERT INTO CorrectiveActionResponse(QuestionResponsePK, CorrectiveActionResponseTimestamp, CorrectiveActionResponseUser, " +
                                                            "CorrectiveActionResponseValues, CorrectiveActionImageFileName) SELECT ParentKey, CorrectiveActionResponseTimestamp, " +
                                                            "CorrectiveActionResponseUser, CorrectiveActionResponseValues, CorrectiveActionImageFileName FROM OldCorrectiveActionResponse";

                // ParentKey becomes ResponseOptionPK. CorrectiveActionTrainingId and
                // PhotoRequirementId are read from the old table, so both must already be present
                // there. Migrate12To15 adds them when they are missing.
                var ExistingCorrectiveAction = @"INSERT INTO CorrectiveAction(Key, ResponseOptionPK, CorrectiveActionKey, Sort, CorrectiveActionTrainingKey, " +
                                                     "CorrectiveActionTrainingType, CorrectiveActionTrainingTypeKey,CorrectiveActionTextId, CorrectiveActionTrainingId, PhotoRequirementId) SELECT Key, ParentKey, " +
                                                     "CorrectiveActionKey, Sort, CorrectiveActionTrainingKey, CorrectiveActionTrainingType, CorrectiveActionTrainingTypeKey, CorrectiveActionTextId, CorrectiveActionTrainingId, PhotoRequirementId FROM OldCorrectiveAction";

                // ParentKey moves into ChecklistInstanceId here, not into a *PK column. Both lists
                // name twenty-six columns, and they pair by position.
                var ExistingChecklistQuestion = @"INSERT INTO ChecklistQuestion(Key, ChecklistInstanceId, Id, QuestionKey, QuestionType, IsRequired, PhotoLocalPath, Text,QuestionTextId, HelpText, " +
                                                      "PhotoRequirement,AllowNAFoodItemFlag,RandomizeFoodItemsFlag,SaveTemperatureQuestionTime,TrainingId," +
                                                      "LocalizedQuestionTrainingName,LocalizedQuestionTrainingUrl,QuestionTrainingKey,QuestionTrainingType,QuestionTrainingNameTextId," +
                                                      "QuestionTrainingDescriptionTextId,QuestionTrainingUrlsId,QuestionSort,ObservedQuestions,MinimumPreferred,AddResponseInTitle) " +
                                                      "SELECT Key,ParentKey,Id,QuestionKey,QuestionType, " +
                                                      "IsRequired,PhotoLocalPath,Text,QuestionTextId,HelpText,PhotoRequirement,AllowNAFoodItemFlag,RandomizeFoodItemsFlag," +
                                                      "SaveTemperatureQuestionTime,TrainingId,LocalizedQuestionTrainingName,LocalizedQuestionTrainingUrl,QuestionTrainingKey," +
                                                      "QuestionTrainingType,QuestionTrainingNameTextId,QuestionTrainingDescriptionTextId,QuestionTrainingUrlsId,QuestionSort," +
                                                      "ObservedQuestions,MinimumPreferred,AddResponseInTitle FROM OldChecklistQuestion";

                // This statement runs near the end, after the index rebuild, rather than together
                // with the other copies.
                var ExistingDeviceConfig = @"insert into DeviceConfigurations select * from OldDeviceConfigurations";

                // Every statement in this block reports to the inner catch, not only the FoodItem
                // copy. A failure part way through leaves some tables renamed and others not,
                // depending on which statement threw.
                try
                {
                    // Every rename must finish before any CreateTable call. Otherwise
                    // CreateTable<T> would find the existing table under its original name and
                    // build no new one. The copies that follow rely on every Old* table being
                    // present.
                    MGMDatabase.DbConnection.Execute("ALTER TABLE FoodItem RENAME TO OldFoodItem");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse RENAME TO OldQuestionResponse");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption RENAME TO OldQuestionResponseOption");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionResponse RENAME TO OldCorrectiveActionResponse");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction RENAME TO OldCorrectiveAction");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE UserComments RENAME TO OldUserComments");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion RENAME TO OldChecklistQuestion");
                    MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations RENAME TO OldDeviceConfigurations");
                    MGMDatabase.DbConnection.CreateTable<FoodItem>();
                    MGMDatabase.DbConnection.CreateTable<QuestionResponse>();
                    MGMDatabase.DbConnection.CreateTable<QuestionResponseOption>();
                    MGMDatabase.DbConnection.CreateTable<CorrectiveAction>();
                    MGMDatabase.DbConnection.CreateTable<CorrectiveActionResponse>();
                    MGMDatabase.DbConnection.CreateTable<UserComments>();
                    MGMDatabase.DbConnection.CreateTable<ChecklistQuestion>();
                    MGMDatabase.DbConnection.CreateTable<DeviceConfigurations>();
                    // The copies run only after all new tables exist. Each INSERT lists its
                    // columns explicitly, so the column order of the new tables does not matter
                    // here.
                    MGMDatabase.DbConnection.Execute(ExistingCorrectiveAction);
                    // None of these copies reads a table that another copy writes. Each one reads
                    // only its own Old* table and fills only its own new table.
                    MGMDatabase.DbConnection.Execute(ExistingQuestionResponse);
                    MGMDatabase.DbConnection.Execute(ExistingCorrectiveActionResponse);
                    MGMDatabase.DbConnection.Execute(ExistingQuestionResponseOption);
                    MGMDatabase.DbConnection.Execute(ExistingUserComments);
                    MGMDatabase.DbConnection.Execute(ExistingChecklistQuestion);
                    // Each Old* table is dropped only after its copy has run above. Dropping one
                    // earlier would make its INSERT fail with a no such table error.
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldChecklistQuestion");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldQuestionResponse");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldQuestionResponseOption");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldCorrectiveActionResponse");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldCorrectiveAction");
                    // These tables and indexes are removed outright. Their rows are not copied
                    // anywhere.
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS LocalizedText;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS EquipmentFoodItems;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS EquipmentAssignment;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS LocationEquipment;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS LocationAvailability;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS LocationEquipmentInventoryValues;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS AvailabilityDays;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS NextFoodItem;");
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS BatchWorkFlow;");
                    // The old index names are dropped before being recreated over the new
                    // QuestionPK and ChecklistPK columns. The CREATE INDEX statements have no IF
                    // NOT EXISTS, so a leftover name would make them throw.
                    MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS UserComments_ParentChecklistKey;");
                    MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS UserComments_ParentQuestionKey;");
                    // After a RENAME, SQLite keeps a table's indexes under their old names,
                    // attached to the renamed table, and dropping that table removes them too. The
                    // QuestionResponse names were already removed with the Old* drops above, so
                    // these two drops do nothing. The UserComments names can still be held by
                    // OldUserComments, which stays in place.
                    MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS QuestionResponse_ParentKey;");
                    MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS QuestionResponseOption_ParentKey;");
                    // These recreate the indexes under the same names as before, so lookups by
                    // parent key keep an index after the restructure.
                    MGMDatabase.DbConnection.Execute("CREATE INDEX UserComments_ParentQuestionKey ON UserComments (QuestionPK);");
                    // Worked example: a comment whose old ParentChecklistKey was 42 now has
                    // ChecklistPK 42, and this index serves lookups on ChecklistPK = 42.
                    MGMDatabase.DbConnection.Execute("CREATE INDEX UserComments_ParentChecklistKey ON UserComments (ChecklistPK);");
                    MGMDatabase.DbConnection.Execute("CREATE INDEX QuestionResponse_ParentKey ON QuestionResponse (QuestionPK);");
                    MGMDatabase.DbConnection.Execute("CREATE INDEX QuestionResponseOption_ParentKey ON QuestionResponseOption (QuestionPK);");
                    // "select *" copies by position. The new DeviceConfigurations table must have
                    // the same number of columns, in the same order, as OldDeviceConfigurations,
                    // or this INSERT fails.
                    MGMDatabase.DbConnection.Execute(ExistingDeviceConfig);
                    // OldDeviceConfigurations is dropped only after its copy. If that copy throws,
                    // this drop is skipped and the renamed table stays.
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldDeviceConfigurations");
                    // FoodItem is copied last. A failure caused by the FoodItem source column name
                    // therefore happens only after every other table has been copied.
                    MGMDatabase.DbConnection.Execute(ExistingFoodItem);
                    // This line is reached only when the FoodItem copy above succeeds. On the
                    // retry path, the catch drops OldFoodItem instead.
                    MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldFoodItem");
                }
                catch (Exception ex)
                {
                    // A failure whose message mentions fooditemtype is taken to mean that the old
                    // table names the column Type. The copy is retried with Type, and OldFoodItem
                    // is dropped afterwards. Other failures go on to the outer log.
                    if (ex.Message.ToLower().Contains("fooditemtype"))
                    {
                        // This is the same statement that the version test at the top builds on
                        // its Type branch: the old Type column is read into FoodItemType.
                        var ExistingFoodItemRelease115 = @"INSERT INTO FoodItem(Key,QuestionPK,Id, FoodItemTextId, FoodItemType,ComplianceTemperatureLow, ComplianceTemperatureHigh, PreferredTemperatureLow, PreferredTemperatureHigh) SELECT Key, ParentKey, Id, FoodItemTextId, Type, ComplianceTemperatureLow, ComplianceTemperatureHigh, PreferredTemperatureLow, PreferredTemperatureHigh FROM OldFoodItem";

                        // Worked example: when OldFoodItem has Type, the first copy fails with
                        // SQLite's no such column: FoodItemType. Lowercased, that message contains
                        // fooditemtype, so this retry reads Type instead. If the retry throws too,
                        // that exception goes to the outer catch.
                        MGMDatabase.DbConnection.Execute(ExistingFoodItemRelease115);
                        MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldFoodItem");
                    }
                    else
                    {
                        // throw; with no operand passes the same exception object, with its
                        // original stack trace, to the outer catch.
                        throw;
                    }
                }
                //Changes done for Release 16.0 - Table structure change - end
            }
            catch (Exception exception)
            {
                // The error is logged and rethrown, so RunMigration rolls back its transaction and
                // no table is left renamed to Old*.
                exception.Log("15maigration failed.");
                // The bare throw; hands the caller the same exception whose message was just
                // logged, so this step, unlike most here, surfaces its failure.
                throw;
            }
        }

        /// <summary>
        /// Adds DynamicChecklistID to both the template and the instance table. Each add is skipped
        /// when the column is already there.
        /// </summary>
        public static void MigrateV16()
        {
            // Both snapshots are read before either ALTER. That is enough, because each ALTER
            // changes a different table from the one tested by the other check.
            try
            {
                var ChecklistTemplate = MGMDatabase.DbConnection.GetTableInfo("ChecklistTemplate");
                var Checklist = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("DynamicChecklistID")))
                    {


                        // The type int gives DynamicChecklistID INTEGER affinity, and rows already
                        // in ChecklistTemplate read NULL for it.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate ADD DynamicChecklistID int;");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("DynamicChecklistID")))
                    {

                        // Migrate12To15 rebuilds Checklist from its entity class. If that class
                        // already maps DynamicChecklistID, the check above finds the column and
                        // this ALTER is skipped.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist ADD DynamicChecklistID int;");
                    }
            }
            catch (Exception ex)
            {
                // The method returns normally after logging, so the caller gets no exception even
                // when a column was not added.
                ex.Log("Migration for 16 failed.");
            }
        }

        /// <summary>
        /// Adds the colour-band and language settings to DeviceConfigurations, plus the activity
        /// and date columns to ChecklistQuestion. All the checks use column lists read before any
        /// ALTER runs.
        /// </summary>
        public static void MigrateV17()
        {
            // Eleven DeviceConfigurations columns and six ChecklistQuestion columns are added
            // here, each only when its name is missing from its table's snapshot. The adds run in
            // order and stop at the first failure, and a rerun picks up whichever ones are still
            // missing.
            try
            {
                var DeviceConfigurationstableinfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("EnableDailyPendingChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add EnableDailyPendingChecklist bool;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("GreenMinimum")))
                    {
                        // decimal gives these band limits NUMERIC affinity. A value of 3.5 is kept
                        // as a real, while 4.0 is stored as the integer 4, because NUMERIC
                        // affinity turns an exactly integral real into an integer.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add GreenMinimum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("GreenMaximum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add GreenMaximum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("YellowMaximum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add YellowMaximum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("YellowMinimum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add YellowMinimum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("RedMaximum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add RedMaximum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("RedMinimum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add RedMinimum decimal;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("RedColorCode")))
                    {
                        // The colour codes are varchar, so they have TEXT affinity and keep the
                        // exact characters written.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add RedColorCode varchar;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("YellowColorCode")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add YellowColorCode varchar;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("GreenColorCode")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add GreenColorCode varchar;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("DefaultLanguage")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add DefaultLanguage varchar;");
                    }

                // This snapshot is read after the DeviceConfigurations adds. Those adds change a
                // different table and cannot affect this list.
                var checklistquestionTableinfo = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("ActiveFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD ActiveFlag bool;");
                    }
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("EndDate")))
                    {
                        // DateTime is not a SQLite type. Its name contains none of INT, CHAR,
                        // CLOB, TEXT, BLOB, REAL, FLOA or DOUB, so the column gets NUMERIC
                        // affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD EndDate DateTime;");
                    }
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("StartDate")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD StartDate DateTime;");
                    }
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("LocationActiveFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD LocationActiveFlag bool;");
                    }
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("LocationEndDate")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD LocationEndDate DateTime;");
                    }
                if (checklistquestionTableinfo != null)
                    if (!checklistquestionTableinfo.Any(dc => dc.Name.Equals("LocationStartDate")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion ADD LocationStartDate DateTime;");
                    }

                // CreateTable also runs when the table already exists, which keeps this step safe
                // to repeat.
                MGMDatabase.DbConnection.CreateTable<QuestionNotAvailableListTemplate>();
            }
            catch (Exception exception)
            {
                // CreateTable for QuestionNotAvailableListTemplate comes last in the try. If any
                // ALTER above throws, that table is not created on this run, and the failure is
                // only logged.
                exception.Log("Migration for 17 failed.");
            }
        }


        /// <summary>
        /// Adds ParentInstanceIdentifier to ListReview unless the column is already listed. A
        /// failure is logged with the column name in the message and is not rethrown.
        /// </summary>
        public static void MigrateV171()
        {
            try
            {
                // When ListReview is absent or already has the column, nothing is changed.
                var ListReview = MGMDatabase.DbConnection.GetTableInfo("ListReview");
                if (ListReview != null)
                {
                    if (!ListReview.Any(lr => lr.Name.Equals("ParentInstanceIdentifier")))
                    {
                        // SQLite accepts any type name in ADD COLUMN, including string, bool,
                        // decimal, DateTime and Guid. The column's affinity follows from SQLite's
                        // type-name rules.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ListReview Add ParentInstanceIdentifier string;");
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log("Migration for 17.1 failed. Parameter name ParentInstanceIdentifier");
            }
        }

        /// <summary>
        /// This is a large additive migration, ending with a rebuild of CorrectiveActionResponse. A
        /// failure at any point skips the steps after it, and the logged message includes the
        /// exception text.
        /// </summary>
        public static void MigrateV18()
        {
            // The work falls into three parts: new batch and workflow tables, column adds on many
            // tables, and last a rebuild of CorrectiveActionResponse. Because the rebuild comes
            // last, a failure in any earlier add leaves CorrectiveActionResponse untouched on that
            // run.
            try
            {

                // These two CreateTable calls run before any snapshot is read. If either one
                // throws, no column in this method is added on that run.
                MGMDatabase.DbConnection.CreateTable<BatchChildChecklistDetails>();
                MGMDatabase.DbConnection.CreateTable<BatchChildFoodItem>();

                // Six DeviceConfigurations columns are tested against this one snapshot, taken
                // before any of them is added.
                var DeviceConfigurationstableinfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("EnableSendUsMessageCheckbox")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add EnableSendUsMessageCheckbox bool;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("SendUsMessageUrl")))
                    {
                        // SQLite gives the type name string NUMERIC affinity, because it contains
                        // none of the affinity keywords. The varchar columns elsewhere in this
                        // class get TEXT affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add SendUsMessageUrl string;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("EnablePhoneNumber")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add EnablePhoneNumber bool;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("PhoneNumberId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add PhoneNumberId string;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("PhoneNumber")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add PhoneNumber string;");
                    }
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("EnableInStoreService")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add EnableInStoreService bool;");
                    }

                // ResponseTemplate and QuestionResponseOption each get ResponseType, RangeLow and
                // RangeHigh here. ResponseTemplate is read again further down for WorkFlowId, so
                // that later check sees the adds made here.
                var ResponseTemplate = MGMDatabase.DbConnection.GetTableInfo("ResponseTemplate");
                if (ResponseTemplate != null)
                    if (!ResponseTemplate.Any(dc => dc.Name.Equals("ResponseType")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ResponseTemplate Add ResponseType int;");
                    }
                if (ResponseTemplate != null)
                    if (!ResponseTemplate.Any(dc => dc.Name.Equals("RangeLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ResponseTemplate Add RangeLow decimal;");
                    }
                if (ResponseTemplate != null)
                    if (!ResponseTemplate.Any(dc => dc.Name.Equals("RangeHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ResponseTemplate Add RangeHigh decimal;");
                    }

                var QuestionResponseOption = MGMDatabase.DbConnection.GetTableInfo("QuestionResponseOption");
                if (QuestionResponseOption != null)
                    if (!QuestionResponseOption.Any(dc => dc.Name.Equals("ResponseType")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add ResponseType int;");
                    }
                if (QuestionResponseOption != null)
                    if (!QuestionResponseOption.Any(dc => dc.Name.Equals("RangeLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add RangeLow decimal;");
                    }
                if (QuestionResponseOption != null)
                    if (!QuestionResponseOption.Any(dc => dc.Name.Equals("RangeHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add RangeHigh decimal;");
                    }

                // QuestionResponse gets only ResponseType in this group. It is read afresh further
                // down for the batch columns.
                var QuestionResponse = MGMDatabase.DbConnection.GetTableInfo("QuestionResponse");
                if (QuestionResponse != null)
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("ResponseType")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add ResponseType int;");
                    }

                // All ten QuestionTemplate columns share this one snapshot, taken before any of
                // them is added.
                var QuestionTemplate = MGMDatabase.DbConnection.GetTableInfo("QuestionTemplate");
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("RangeHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add RangeHigh decimal;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("RangeLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add RangeLow decimal;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("NoMinimum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add NoMinimum bool;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("NoMaximum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add NoMaximum bool;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("QuestionTypeCodeValue")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add QuestionTypeCodeValue string;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("QuestionTrainingTypeCodeValueId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add QuestionTrainingTypeCodeValueId int;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("QuestionTrainingTypeCodeValue")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add QuestionTrainingTypeCodeValue string;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("ActiveFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add ActiveFlag bool;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("StartDate")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add StartDate DateTime;");
                    }
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("EndDate")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add EndDate DateTime;");
                    }

                // These four range columns match the ones just added to QuestionTemplate.
                // ChecklistQuestion is read again further down for IsCompliant.
                var ChecklistQuestion = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQuestion != null)
                    if (!ChecklistQuestion.Any(dc => dc.Name.Equals("RangeHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add RangeHigh decimal;");
                    }
                if (ChecklistQuestion != null)
                    if (!ChecklistQuestion.Any(dc => dc.Name.Equals("RangeLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add RangeLow decimal;");
                    }
                if (ChecklistQuestion != null)
                    if (!ChecklistQuestion.Any(dc => dc.Name.Equals("NoMinimum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add NoMinimum bool;");
                    }
                if (ChecklistQuestion != null)
                    if (!ChecklistQuestion.Any(dc => dc.Name.Equals("NoMaximum")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add NoMaximum bool;");
                    }
                // LastSyncDateTime is declared varchar, so it is held as text with TEXT affinity,
                // unlike the DateTime columns on ChecklistQuestion, which get NUMERIC affinity.
                var LocalizedAppConstantLanguage = MGMDatabase.DbConnection.GetTableInfo("LocalizedAppConstantLanguage");
                if (LocalizedAppConstantLanguage != null)
                    if (!LocalizedAppConstantLanguage.Any(dc => dc.Name.Equals("LanguageDisplayName")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE LocalizedAppConstantLanguage Add LanguageDisplayName varchar;");
                    }
                if (LocalizedAppConstantLanguage != null)
                    if (!LocalizedAppConstantLanguage.Any(dc => dc.Name.Equals("LastSyncDateTime")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE LocalizedAppConstantLanguage Add LastSyncDateTime varchar;");
                    }

                // These two tables are created midway through. A failure in any add above leaves
                // both of them absent on that run.
                MGMDatabase.DbConnection.CreateTable<WorkflowFoodItem>();
                MGMDatabase.DbConnection.CreateTable<WorkflowDetail>();

                // This column list is read before the adds that follow, and it is reused further
                // down for IsQualityControlChecklist.
                var Checklist = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                // Twelve Checklist columns are tested against this snapshot here, and a
                // thirteenth, IsQualityControlChecklist, is tested further down.
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add WorkFlowId int");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("BatchQuantity")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add BatchQuantity int");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("FoodItemId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add FoodItemId int");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("SortOrder")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add SortOrder int");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsLastInBatch")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsLastInBatch bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsStarWorkFlow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsStarWorkFlow bool");
                    }
                //ADD NEW FIELD AS PART OF RELEASE 18.0.5
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsBatchParentWorkFlowChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsBatchParentWorkFlowChecklist bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsBatchChildWorkFlowChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsBatchChildWorkFlowChecklist bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsBatchWorkflow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsBatchWorkflow bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsAssociateWorkflow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsAssociateWorkflow bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsAssociatParentWorkFlowChecklist")))
                    {
                        // The name IsAssociatParentWorkFlowChecklist is used exactly as written.
                        // The check and the ALTER must keep the same spelling, or the check would
                        // never see the column it adds.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsAssociatParentWorkFlowChecklist bool");
                    }
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsAssociateChildWorkFlowChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsAssociateChildWorkFlowChecklist bool");
                    }




                // This column list is reused further down for IsQualityControlChecklist. No column
                // it checks is added between the read and that reuse.
                var ChecklistTemplate = MGMDatabase.DbConnection.GetTableInfo("ChecklistTemplate");
                // Seven ChecklistTemplate columns here, plus IsQualityControlChecklist further
                // down, use this snapshot.
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add WorkFlowId int");
                    }
                if (ChecklistTemplate != null)

                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("BatchQuantity")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add BatchQuantity int");
                    }

                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("FoodItemId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add FoodItemId int");
                    }
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("SortOrder")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add SortOrder int");
                    }
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("IsLastInBatch")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add IsLastInBatch bool");
                    }
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("BatchNumber")))
                    {
                        // BatchNumber is varchar here, giving TEXT affinity. QuestionResponse gets
                        // a BatchNumber declared int further down, so the same name has INTEGER
                        // affinity in that table.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add BatchNumber varchar");
                    }
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("BatchSyncRequired")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add BatchSyncRequired int");
                    }

                // This is a fresh ChecklistQuestion snapshot, read after the range adds above. It
                // is used only for IsCompliant.
                var ChecklistQuestionTable = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQuestionTable != null)
                    if (!ChecklistQuestionTable.Any(dc => dc.Name.Equals("IsCompliant")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add IsCompliant bool");
                    }
                //ADD NEW FIELD AS PART OF RELEASE 18.0.5
                var FoodItemTable = MGMDatabase.DbConnection.GetTableInfo("FoodItem");
                if (FoodItemTable != null)
                    if (!FoodItemTable.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE FoodItem Add WorkFlowId int");
                    }
                if (FoodItemTable != null)
                    if (!FoodItemTable.Any(dc => dc.Name.Equals("BatchChildInstanceIdentifier")))
                    {
                        // Guid is not a SQLite type name. With none of the affinity keywords in
                        // it, the column gets NUMERIC affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE FoodItem Add BatchChildInstanceIdentifier Guid");
                    }
                var FoodItemTemplateTable = MGMDatabase.DbConnection.GetTableInfo("FoodItemTemplate");
                if (FoodItemTemplateTable != null)
                    if (!FoodItemTemplateTable.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE FoodItemTemplate Add WorkFlowId int");
                    }
                // QuestionResponseOption is read afresh here, so this check sees the ResponseType
                // and range columns added earlier in this method.
                var QuestionResponseOptionTable = MGMDatabase.DbConnection.GetTableInfo("QuestionResponseOption");
                if (QuestionResponseOptionTable != null)
                    if (!QuestionResponseOptionTable.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add WorkFlowId int");
                    }
                var ResponseTemplateTable = MGMDatabase.DbConnection.GetTableInfo("ResponseTemplate");
                if (ResponseTemplateTable != null)
                    if (!ResponseTemplateTable.Any(dc => dc.Name.Equals("WorkFlowId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ResponseTemplate Add WorkFlowId int");
                    }
                //New Change added in release 18.0.6
                if (Checklist != null)
                    if (!Checklist.Any(dc => dc.Name.Equals("IsQualityControlChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsQualityControlChecklist bool");
                    }
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("IsQualityControlChecklist")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add IsQualityControlChecklist bool");
                    }
                // SelectionStateId goes on both CorrectiveAction and CorrectiveActionTemplate,
                // each checked against its own snapshot.
                var CorrectiveActionTable = MGMDatabase.DbConnection.GetTableInfo("CorrectiveAction");
                if (CorrectiveActionTable != null)
                    if (!CorrectiveActionTable.Any(dc => dc.Name.Equals("SelectionStateId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add SelectionStateId int");
                    }
                var CorrectiveActionTemplateTable = MGMDatabase.DbConnection.GetTableInfo("CorrectiveActionTemplate");
                if (CorrectiveActionTemplateTable != null)
                    if (!CorrectiveActionTemplateTable.Any(dc => dc.Name.Equals("SelectionStateId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionTemplate Add SelectionStateId int");
                    }
                //Changes done for batch workflow management-Ends

                /*
                 *
                 * Release improper corrective action- inital migration
                 * 21thJan2019
                 */

                var ResponseTable = MGMDatabase.DbConnection.GetTableInfo("QuestionResponse");
                if (ResponseTable != null)
                    if (!ResponseTable.Any(dc => dc.Name.Equals("BatchNumber")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add BatchNumber int");
                    }
                if (ResponseTable != null)
                    if (!ResponseTable.Any(dc => dc.Name.Equals("BatchQuantity")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add BatchQuantity int");
                    }
                if (ResponseTable != null)
                    if (!ResponseTable.Any(dc => dc.Name.Equals("WorkflowId")))
                    {
                        // This check looks for WorkflowId with a lower-case f, unlike the
                        // WorkFlowId columns on other tables. The case-sensitive Equals compares
                        // against exactly this spelling.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add WorkflowId int");
                    }


                // Each row keeps its question response key, timestamp, user, values and image
                // name, and DynamicCorrectiveActionId is carried over into
                // FoodItemCorrectiveActionId.
                var ExistingResponse = @"INSERT INTO CorrectiveActionResponse(QuestionResponsePK, CorrectiveActionResponseTimestamp, CorrectiveActionResponseUser, " +
                                            "CorrectiveActionResponseValues, CorrectiveActionImageFileName, FoodItemCorrectiveActionId) SELECT QuestionResponsePK, " +
                                            "CorrectiveActionResponseTimestamp, CorrectiveActionResponseUser, CorrectiveActionResponseValues, CorrectiveActionImageFileName, " +
                                            "DynamicCorrectiveActionId FROM OldCorrectiveActionResponse";

                // A leftover OldCorrectiveActionResponse is dropped first. Without that, the
                // rename on the next line would fail because the target name is already taken.
                MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldCorrectiveActionResponse");

                // OldCorrectiveActionResponse must have DynamicCorrectiveActionId for the copy
                // below to succeed. Migrate12To15 adds that column when it is missing.
                MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionResponse RENAME TO OldCorrectiveActionResponse");
                // This must come after the rename, so that CreateTable builds the new layout
                // instead of finding the existing table.
                MGMDatabase.DbConnection.CreateTable<CorrectiveActionResponse>();
                // Key is not copied, so each row gets whatever Key the new table gives a row
                // without one. If this INSERT throws, the catch logs it, the rows stay in
                // OldCorrectiveActionResponse, and the new CorrectiveActionResponse stays empty.
                MGMDatabase.DbConnection.Execute(ExistingResponse);
                // This drop runs only after the copy has succeeded, so the old rows are never
                // dropped before they have been copied.
                MGMDatabase.DbConnection.Execute("DROP TABLE IF EXISTS OldCorrectiveActionResponse");


                // If the old index was on the renamed table, it already went with the DROP TABLE
                // above, and IF EXISTS then makes this drop do nothing.
                MGMDatabase.DbConnection.Execute("DROP INDEX IF EXISTS CorrectiveActionResponse_DynamicCorrectiveActionId;");
                // The index keeps its old name, but it now covers FoodItemCorrectiveActionId.
                // Dropping it first lets CREATE INDEX run without IF NOT EXISTS.
                MGMDatabase.DbConnection.Execute("CREATE INDEX CorrectiveActionResponse_DynamicCorrectiveActionId ON CorrectiveActionResponse (FoodItemCorrectiveActionId);");


            }
            catch (Exception exception)
            {
                // The exception text is appended to the log message, so the log carries the SQLite
                // error, such as a duplicate column name or a no such table message.
                exception.Log("Migration for 18 failed - " + exception.Message);
            }
        }

        /// <summary>
        /// This repeats the WorkflowDetail creation from MigrateV18. Creating a table that already
        /// exists is allowed here.
        /// </summary>
        public static void MigrateV181()
        {
            try
            {
                MGMDatabase.DbConnection.CreateTable<WorkflowDetail>();
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so the caller carries on even when
                // WorkflowDetail could not be created.
                e.Log("Migration for 18.1 failed.");
            }
        }
        /// <summary>
        /// This is intentionally empty and changes nothing.
        /// </summary>
        public static void MigrateV182()
        {

        }

        /// <summary>
        /// Adds BatchEndWorkFlow to ChecklistTemplate when the snapshot lacks it. Failures are
        /// logged with their message and not rethrown.
        /// </summary>
        public static void MigrateV183()
        {
            try
            {
                var ChecklistTemplate = MGMDatabase.DbConnection.GetTableInfo("ChecklistTemplate");
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("BatchEndWorkFlow")))
                    {

                        // The type int gives the new column INTEGER affinity. Template rows
                        // already present read NULL for it.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add BatchEndWorkFlow int");
                    }

            }
            catch (Exception exception)
            {
                exception.Log("Migration for 18.3 failed - " + exception.Message);
            }
        }



        /// <summary>
        /// Adds RtmDetailId, CompliancePercent, ExcludeBluetoothMetrics, IsClockStatusEnabled and
        /// IsQuestionNotAvailableServer across five tables, each only when missing from its table's
        /// snapshot, and creates RtmDetails. A failure is logged with its message and skips the
        /// steps after it.
        /// </summary>
        public static void MigrateV19()
        {
            try
            {

                var ChecklistTemplate = MGMDatabase.DbConnection.GetTableInfo("ChecklistTemplate");
                if (ChecklistTemplate != null)
                    if (!ChecklistTemplate.Any(dc => dc.Name.Equals("RtmDetailId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add RtmDetailId int");
                    }


                var ChecklistTable = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                // Both Checklist columns are checked against the same snapshot, taken before
                // either one is added.
                if (ChecklistTable != null)
                {
                    if (!ChecklistTable.Any(dc => dc.Name.Equals("CompliancePercent")))
                    {
                        // REAL gives CompliancePercent REAL affinity, so an integer such as 80
                        // written here is stored as the real 80.0.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add CompliancePercent REAL");
                    }

                    if (!ChecklistTable.Any(dc => dc.Name.Equals("RtmDetailId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add RtmDetailId int");
                    }
                }

                var ChecklistQuestionTable = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQuestionTable != null)
                    if (!ChecklistQuestionTable.Any(dc => dc.Name.Equals("ExcludeBluetoothMetrics")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add ExcludeBluetoothMetrics bool");
                    }

                var QuestionTemplate = MGMDatabase.DbConnection.GetTableInfo("QuestionTemplate");
                if (QuestionTemplate != null)
                    if (!QuestionTemplate.Any(dc => dc.Name.Equals("ExcludeBluetoothMetrics")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add ExcludeBluetoothMetrics bool");
                    }

                var DeviceConfigurationstableinfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("IsClockStatusEnabled")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add IsClockStatusEnabled bool;");
                    }

                // RtmDetails is built here from the current RtmDetails class. MigrateV191 later
                // checks this table for an AlarmId column to tell the old layout from the new one.
                MGMDatabase.DbConnection.CreateTable<RtmDetails>();

                // This re-reads the ChecklistQuestion column list after the earlier add. Any
                // earlier snapshot would still be valid, because the name checked here is a
                // different column.
                var ChecklistQestionTable = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQestionTable != null)
                    if (!ChecklistQestionTable.Any(dc => dc.Name.Equals("IsQuestionNotAvailableServer")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add IsQuestionNotAvailableServer bool");
                    }
            }
            catch (Exception exception)
            {
                exception.Log("Migration for 19.0 failed - " + exception.Message);
            }
        }

        /// <summary>
        /// Adds RtmType to DeviceConfigurations, rebuilds RtmDetails when it still has an AlarmId
        /// column, and adds two Notification columns. A failure is logged with its message and not
        /// rethrown.
        /// </summary>
        public static void MigrateV191()
        {
            try
            {
                var DeviceConfigurationstableinfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (DeviceConfigurationstableinfo != null)
                    if (!DeviceConfigurationstableinfo.Any(dc => dc.Name.Equals("RtmType")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add RtmType int;");
                    }

                var rtmDetailsTableInfo = MGMDatabase.DbConnection.GetTableInfo("RtmDetails");
                if (rtmDetailsTableInfo != null)
                {
                    // A RtmDetails table that still has an AlarmId column is in the old layout. It
                    // is renamed to RtmDetails_OLD, its rows are mapped into a freshly created
                    // RtmDetails, and then RtmDetails_OLD is dropped.
                    if (rtmDetailsTableInfo.Any(dc => dc.Name.Equals("AlarmId")))
                    {
                        // After this rename the name RtmDetails is free. If RtmDetails_OLD already
                        // exists, the rename throws, the catch logs it, and RtmDetails stays as it
                        // was.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE RtmDetails RENAME TO RtmDetails_OLD;");
                        rtmDetailsTableInfo = MGMDatabase.DbConnection.GetTableInfo("RtmDetails_OLD");

                        // Both this check and the Table<RtmDetails_OLD>() read below find the
                        // renamed table through the RtmDetails_OLD entity class. That class must
                        // map to the table name RtmDetails_OLD for either of them to see it.
                        if (MGMDatabase.TableExists<RtmDetails_OLD>())
                        {

                            // After the rename, the RtmDetails name is free, so the new table is
                            // created here before rows are written into it.
                            if (!MGMDatabase.TableExists<RtmDetails>())
                            {
                                // On a later run, the AlarmId test above finds no such column only
                                // when the RtmDetails class maps none. Only in that case does this
                                // rebuild stop repeating.
                                MGMDatabase.DbConnection.CreateTable<RtmDetails>();
                            }
                            // All old rows are read into memory, mapped by RtmDetailsMapper, and
                            // written through DbHelper.RTMTransaction. RtmDetails_OLD is dropped
                            // only after that call returns.
                            DbHelper.RTMTransaction(RtmDetailsMapper.MapRtmDetails_OLD_To_RtmDetails(MGMDatabase.DbConnection.Table<RtmDetails_OLD>().ToList()));
                            // If RTMTransaction throws, this drop is skipped and the catch logs
                            // the error, so RtmDetails_OLD and its rows stay in place.
                            MGMDatabase.DbConnection.DropTable<RtmDetails_OLD>();
                        }
                    }
                }
                var NotificationTableInfo = MGMDatabase.DbConnection.GetTableInfo("Notification");
                if (NotificationTableInfo != null)
                {
                    // Both Notification columns are tested against the same snapshot, taken before
                    // either one is added.
                    if (!NotificationTableInfo.Any(dc => dc.Name.Equals("RtmDetailId")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Notification Add RtmDetailId int;");
                    }
                    if (!NotificationTableInfo.Any(dc => dc.Name.Equals("MessageDateUtc")))
                    {
                        // MessageDateUtc is varchar, so its values are kept as text with TEXT
                        // affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Notification Add MessageDateUtc varchar;");
                    }
                }

            }
            catch (Exception ex)
            {
                ex.Log("Migration for 19.1 failed - " + ex.Message);
            }
        }

        /// <summary>
        /// Adds DefaultPyrometerV2, EnableClearQuestionFlag, a set of product columns and the TPM
        /// bounds, and creates Products when its column list is empty. A failure is logged with its
        /// message and skips the steps after it.
        /// </summary>
        public static void MigrateV20()
        {
            try
            {
                var DeviceConfigurationsTable = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (DeviceConfigurationsTable != null)
                    if (!DeviceConfigurationsTable.Any(dc => dc.Name.Equals("DefaultPyrometerV2")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add DefaultPyrometerV2 varchar");
                    }

                var QuestionTemplateInfo = MGMDatabase.DbConnection.GetTableInfo("QuestionTemplate");
                if (QuestionTemplateInfo != null)
                    if (!QuestionTemplateInfo.Any(dc => dc.Name.Equals("EnableClearQuestionFlag")))
                    {
                        // DEFAULT makes existing rows read the default value for the new column,
                        // rather than NULL.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add EnableClearQuestionFlag bool DEFAULT True");
                    }
                // This single snapshot serves EnableClearQuestionFlag and the seven product
                // columns after it, all tested before any of them is added.
                var ChecklistQuestionInfo = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("EnableClearQuestionFlag")))
                    {
                        // Existing ChecklistQuestion rows read the default value for this new
                        // column, just as in QuestionTemplate.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add EnableClearQuestionFlag bool DEFAULT True");
                    }

                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("ProductKey")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add ProductKey int");
                    }
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("ProductType")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add ProductType int");
                    }
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("SKUTextName")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add SKUTextName varchar");
                    }
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("UnitofMeasureText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add UnitofMeasureText varchar");
                    }
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("RecommendedOnHandText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add RecommendedOnHandText varchar");
                    }
                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("ProductText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add ProductText varchar");
                    }

                if (ChecklistQuestionInfo != null)
                    if (!ChecklistQuestionInfo.Any(dc => dc.Name.Equals("IsRecommended")))
                    {
                        // IsRecommended is declared int, which gives INTEGER affinity, while the
                        // flag columns declared bool get NUMERIC affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add IsRecommended int");
                    }

                var ProductTableInfo = MGMDatabase.DbConnection.GetTableInfo("Products");
                // The column list of an absent table is empty. An empty list therefore means
                // Products does not exist yet and must be created.
                if (ProductTableInfo == null || ProductTableInfo.Count == 0)
                {
                    MGMDatabase.DbConnection.CreateTable<Products>();
                }

                var ChecklistInfo = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                if (ChecklistInfo != null)
                    if (!ChecklistInfo.Any(dc => dc.Name.Equals("Product")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add Product int");
                    }
                // ResponseValue2 is checked as well. The release 16 copy already writes this
                // column, so here it is added only when missing.
                var QuestionResponse = MGMDatabase.DbConnection.GetTableInfo("QuestionResponse");
                if (QuestionResponse != null)
                {
                    // The four TPM bounds and ResponseValue2 are all tested against this one
                    // snapshot. The decimal bounds get NUMERIC affinity.
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("ComplianceTPMLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add ComplianceTPMLow decimal");
                    }
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("ComplianceTPMHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add ComplianceTPMHigh decimal");
                    }
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("PreferredTPMLow")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add PreferredTPMLow decimal");
                    }
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("PreferredTPMHigh")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add PreferredTPMHigh decimal");
                    }
                    if (!QuestionResponse.Any(dc => dc.Name.Equals("ResponseValue2")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponse Add ResponseValue2 string");
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Log("Migration for 20.0 failed - " + exception.Message);
            }
        }

        /// <summary>
        /// This is intentionally empty and changes nothing.
        /// </summary>
        public static void MigrateV21()
        {
        }

        /// <summary>
        /// CreateTable&lt;Entities.BluetoothDevices&gt; runs before any snapshot is read, so if it
        /// throws, none of the column adds below run on that call. Failures are logged with their
        /// message and not rethrown.
        /// </summary>
        public static void MigrateV22()
        {
            try
            {
                //Changes done for Consumer Product Enhancements Start
                MGMDatabase.DbConnection.CreateTable<Entities.BluetoothDevices>();

                // Adds IsAssociateWorkflowTriggered, the columns on DeviceConfigurations and
                // RecommendedOrder, each only when missing.
                var checklistTableInfo = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                if (checklistTableInfo != null)
                    if (!checklistTableInfo.Any(dc => dc.Name.Equals("IsAssociateWorkflowTriggered")))
                    {
                        //Columns to keep track the current workflow
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add IsAssociateWorkflowTriggered bool");
                    }

                var deviceConfigurationsTableInfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (deviceConfigurationsTableInfo != null)
                {
                    // The three DeviceConfigurations checks share one snapshot, taken before any
                    // of them adds a column.
                    if (!deviceConfigurationsTableInfo.Any(dc => dc.Name.Equals("ProductActivationCheckbox")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add ProductActivationCheckbox bool;");
                    }
                    if (!deviceConfigurationsTableInfo.Any(dc => dc.Name.Equals("ProductCompanyName")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add ProductCompanyName string;");
                    }
                    if (!deviceConfigurationsTableInfo.Any(dc => dc.Name.Equals("ProductActivationKey")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add ProductActivationKey string;");
                    }

                }

                var checklistQuestionTableInfo = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (checklistQuestionTableInfo != null)
                    if (!checklistQuestionTableInfo.Any(dc => dc.Name.Equals("RecommendedOrder")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add RecommendedOrder int");
                    }
                //Changes done for Consumer Product Enhancements End
            }
            catch (Exception exception)
            {
                exception.Log("Migration for 22 failed - " + exception.Message);
            }
        }

        /// <summary>
        /// Adds label-print, date-format and scoring columns to ChecklistQuestion, QuestionTemplate
        /// and ChildQuestionTemplate, and creates ReportItems when its column list is empty. Any
        /// failure is logged with its message and skips the steps after it.
        /// </summary>
        public static void MigrateV23()
        {
            try
            {
                // Add New fields in ChecklistQuestion Table
                var ChecklistQuestionTableInfo = MGMDatabase.DbConnection.GetTableInfo("ChecklistQuestion");
                if (ChecklistQuestionTableInfo != null)
                {
                    if (!ChecklistQuestionTableInfo.Any(dc => dc.Name.Equals("EnableLabelPrintFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add EnableLabelPrintFlag bool;");
                    }
                    if (!ChecklistQuestionTableInfo.Any(dc => dc.Name.Equals("DateAndTimeFormat")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add DateAndTimeFormat int;");
                    }
                    if (!ChecklistQuestionTableInfo.Any(dc => dc.Name.Equals("ResponseScored")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistQuestion Add ResponseScored bool;");
                    }
                }
                // Add New fields in QuestionTemplate Table
                var QuestionTemplateTableInfo = MGMDatabase.DbConnection.GetTableInfo("QuestionTemplate");
                // QuestionTemplate gets only EnableLabelPrintFlag here. Its other two columns are
                // added further down, using this same snapshot.
                if (QuestionTemplateTableInfo != null)
                {
                    if (!QuestionTemplateTableInfo.Any(dc => dc.Name.Equals("EnableLabelPrintFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add EnableLabelPrintFlag bool;");
                    }
                }

                // Add New fields in ChildQuestionTemplate Table
                var ChildQuestionTemplateTableInfo = MGMDatabase.DbConnection.GetTableInfo("ChildQuestionTemplate");
                if (ChildQuestionTemplateTableInfo != null)
                {
                    // ChildQuestionTemplate gets the same three columns as ChecklistQuestion, in a
                    // different order. The order of ADD COLUMN only decides where each new column
                    // sits at the end of the table.
                    if (!ChildQuestionTemplateTableInfo.Any(dc => dc.Name.Equals("DateAndTimeFormat")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChildQuestionTemplate Add DateAndTimeFormat int;");
                    }
                    if (!ChildQuestionTemplateTableInfo.Any(dc => dc.Name.Equals("ResponseScored")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChildQuestionTemplate Add ResponseScored bool;");
                    }
                    if (!ChildQuestionTemplateTableInfo.Any(dc => dc.Name.Equals("EnableLabelPrintFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChildQuestionTemplate Add EnableLabelPrintFlag bool;");
                    }
                }

                var ReportItemsInfo = MGMDatabase.DbConnection.GetTableInfo("ReportItems");
                // An empty column list means ReportItems is absent, so it is created here.
                if (ReportItemsInfo == null || ReportItemsInfo.Count == 0)
                {
                    MGMDatabase.DbConnection.CreateTable<ReportItems>();
                }

                // Add New fields in QuestionTemplate Table
                if (QuestionTemplateTableInfo != null)
                {
                    // This reuses the QuestionTemplate snapshot taken before EnableLabelPrintFlag
                    // was added. The check is still correct, because DateAndTimeFormat and
                    // ResponseScored are different names and nothing in between adds them.
                    if (!QuestionTemplateTableInfo.Any(dc => dc.Name.Equals("DateAndTimeFormat")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add DateAndTimeFormat int;");
                    }
                    if (!QuestionTemplateTableInfo.Any(dc => dc.Name.Equals("ResponseScored")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionTemplate Add ResponseScored bool;");
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log("Migration for 23 failed - " + ex.Message);
            }
        }

        /// <summary>
        /// This has no try/catch, so a failure in CreateTable propagates to the caller instead of
        /// being logged here.
        /// </summary>
        public static void MigrateV231()
        {
            // CreateTable leaves an existing ScoredChecklistDetails in place, so a repeat call
            // adds only the mapped columns that are missing.
            MGMDatabase.DbConnection.CreateTable<ScoredChecklistDetails>();
        }

        /// <summary>
        /// Adds EnableLabelPrintFlag to Checklist and ChecklistTemplate, creates Tags when its
        /// column list is empty, and adds CorrectiveActionUniqueBaseID and ResponseOptionText to
        /// each instance table and its template. A failure is logged with its message and skips the
        /// steps after it.
        /// </summary>
        public static void MigrateV24()
        {
            try
            {
                //Add EnableLabelPrintFlag column as part of 24.0 - Batch Workflow Revamp
                var checklistTableInfo = MGMDatabase.DbConnection.GetTableInfo("Checklist");
                if (checklistTableInfo != null)
                    if (!checklistTableInfo.Any(dc => dc.Name.Equals("EnableLabelPrintFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE Checklist Add EnableLabelPrintFlag bool");
                    }

                //Add EnableLabelPrintFlag column as part of 24.0 - Batch Workflow Revamp
                var templatetableinfo = MGMDatabase.DbConnection.GetTableInfo("ChecklistTemplate");
                if (templatetableinfo != null)
                    if (!templatetableinfo.Any(dc => dc.Name.Equals("EnableLabelPrintFlag")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ChecklistTemplate Add EnableLabelPrintFlag bool");
                    }

                // Add Tags table as part of 24.0 - Batch Workflow Revamp
                var tagsTableInfo = MGMDatabase.DbConnection.GetTableInfo("Tags");
                // An empty column list means Tags is absent, so it is created here.
                if (tagsTableInfo == null || tagsTableInfo.Count == 0)
                {
                    MGMDatabase.DbConnection.CreateTable<Tags>();
                }

                //Add CorrectiveActionUniqueBaseID column for checklist FT 24.0
                var correctiveActionTableInfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveAction");
                if (correctiveActionTableInfo != null)
                    if (!correctiveActionTableInfo.Any(dc => dc.Name.Equals("CorrectiveActionUniqueBaseID")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add CorrectiveActionUniqueBaseID int");
                    }

                //Add CorrectiveActionUniqueBaseID column for checklist template FT 24.0
                var correctiveActionTemplateTableInfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveActionTemplate");
                if (correctiveActionTemplateTableInfo != null)
                    if (!correctiveActionTemplateTableInfo.Any(dc => dc.Name.Equals("CorrectiveActionUniqueBaseID")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionTemplate Add CorrectiveActionUniqueBaseID int");
                    }

                //Add ResponseOptionText column for checklist FT 24.0
                var questionResponseOptionTableInfo = MGMDatabase.DbConnection.GetTableInfo("QuestionResponseOption");
                if (questionResponseOptionTableInfo != null)
                    if (!questionResponseOptionTableInfo.Any(dc => dc.Name.Equals("ResponseOptionText")))
                    {
                        // ResponseOptionText is declared string, which gives NUMERIC affinity,
                        // while ResponseText on the same table is varchar and has TEXT affinity.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE QuestionResponseOption Add ResponseOptionText string");
                    }

                //Add ResponseOptionText column for checklist template FT 24.0
                var responseTemplateTableInfo = MGMDatabase.DbConnection.GetTableInfo("ResponseTemplate");
                if (responseTemplateTableInfo != null)
                    if (!responseTemplateTableInfo.Any(dc => dc.Name.Equals("ResponseOptionText")))
                    {
                        MGMDatabase.DbConnection.Execute("ALTER TABLE ResponseTemplate Add ResponseOptionText string");
                    }
            }
            catch (Exception ex)
            {
                ex.Log("Migration for 24 failed - " + ex.Message);
            }
        }

        /// <summary>
        /// This has no try/catch, so a failing ALTER propagates to the caller. Every other
        /// migration in this class logs and swallows its failures.
        /// </summary>
        public static void MigrateV25()
        {
            //Add compliance range columns for checklist
            var correctiveActionTableInfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveAction");
            // Three compliance columns go on CorrectiveAction and the same three on
            // CorrectiveActionTemplate, each table checked against its own snapshot. A failing
            // ALTER stops the method at once, and the template adds after it do not run.
            if (correctiveActionTableInfo != null)
                if (!correctiveActionTableInfo.Any(dc => dc.Name.Equals("ComplianceAllValuesFlag")))
                {
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add ComplianceAllValuesFlag bool");
                }
            if (correctiveActionTableInfo != null)
                if (!correctiveActionTableInfo.Any(dc => dc.Name.Equals("ComplianceRangeLow")))
                {
                    // decimal gives NUMERIC affinity, so a bound of 5.0 is stored as the integer
                    // 5, and a bound of 5.5 is stored as a real.
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add ComplianceRangeLow decimal");
                }
            if (correctiveActionTableInfo != null)
                if (!correctiveActionTableInfo.Any(dc => dc.Name.Equals("ComplianceRangeHigh")))
                {
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveAction Add ComplianceRangeHigh decimal");
                }

            //Add compliance range columns for checklist template
            var correctiveActionTemplateTableInfo = MGMDatabase.DbConnection.GetTableInfo("CorrectiveActionTemplate");
            if (correctiveActionTemplateTableInfo != null)
                if (!correctiveActionTemplateTableInfo.Any(dc => dc.Name.Equals("ComplianceAllValuesFlag")))
                {
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionTemplate Add ComplianceAllValuesFlag bool");
                }
            if (correctiveActionTemplateTableInfo != null)
                if (!correctiveActionTemplateTableInfo.Any(dc => dc.Name.Equals("ComplianceRangeLow")))
                {
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionTemplate Add ComplianceRangeLow decimal");
                }
            if (correctiveActionTemplateTableInfo != null)
                if (!correctiveActionTemplateTableInfo.Any(dc => dc.Name.Equals("ComplianceRangeHigh")))
                {
                    MGMDatabase.DbConnection.Execute("ALTER TABLE CorrectiveActionTemplate Add ComplianceRangeHigh decimal");
                }
        }

        /// <summary>
        /// Adds EnableRtm only when DeviceConfigurations exists and does not already have it.
        /// </summary>
        public static void MigrateV26()
        {
            try
            {
                var deviceConfigurationsTableInfo = MGMDatabase.DbConnection.GetTableInfo("DeviceConfigurations");
                if (deviceConfigurationsTableInfo != null)
                {
                    if (!deviceConfigurationsTableInfo.Any(dc => dc.Name.Equals("EnableRtm")))
                    {
                        // EnableRtm is declared bool, which gives NUMERIC affinity. Configuration
                        // rows already present read NULL for it until a value is written.
                        MGMDatabase.DbConnection.Execute("ALTER TABLE DeviceConfigurations Add EnableRtm bool");
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log("Migration for 26 failed - " + ex.Message);
            }
        }
    }
}
