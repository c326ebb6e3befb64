/*
 * Drives the club screens end to end: browsing sets and their clubs, editing sets, adding, editing
 * and deleting clubs, and choosing a club before calibration. Each test starts a fresh AppDriver
 * and reaches Main with AppDriver.ToMain. It then sends input lines built by the helpers here,
 * which turn a field, set number or name into the object paths and messages the screens answer to.
 * Assertions read the printed text, the log and a few engine objects directly. Row names are
 * padded to four digits; club management sets count from 0001, clubs and editor sets from 0000.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ClubsTests
{
	// A new user (club set "Set 1" with 13 clubs) on Main (AppDriver.ToMain), then the club management's sets.
	static readonly string[] ToSets = { "send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnClubMClick", "wait 2" };
	/// <summary>
	/// Form is the input root of the add and edit form. Tip ends in the label and its colon, so
	/// Contains matches the message text that follows. Ok is relative and gets the owning screen
	/// prefixed, because the same dialog appears under AddClubOrEditManager, ClubManageEditor and
	/// ClubManageScript.
	/// </summary>
	const string Form = "AddClubOrEditManager/InputObject/", Tip = "DeleteDialogObject/TipObject/label_TipContext: ", Ok = "DeleteDialogObject/TipObject/OkButton";

	/// <summary>
	/// The +AddClub row of an open set's club list, so it answers only while a set's clubs are
	/// shown.
	/// </summary>
	const string AddItem = "send ClubManageScript OnAddItemClick @ClubManageScript/HangItemObject/+AddClub";

	/// <summary>
	/// Set items count from 1 and are padded to four digits: OpenSet(2) sends OnSetNewClick for
	/// 0002_SetItem.
	/// </summary>
	static string[] OpenSet(int n) { return new[] { "send ClubManageScript OnSetNewClick @ClubManageScript/HangItemObject/" + n.ToString("0000") + "_SetItem", "wait 1" }; }

	/// <summary>
	/// Types a value into one form input, then sends the check that the input's submit triggers:
	/// number fields use the default, and the name field passes OnSubmitCheckName.
	/// Field("Input_Loft", "22.5") gives a type line for
	/// AddClubOrEditManager/InputObject/Input_Loft and a send aimed at that same path.
	/// </summary>
	static string[] Field(string input, string value, string check = "OnSubmitCheckNumber")
	{
		return new[] { "type " + Form + input + " " + value, "send AddClubOrEditManager " + check + " @" + Form + input };
	}

	/// <summary>
	/// Asks the form to save; the tip dialog then reports the saved message or the check that
	/// failed.
	/// </summary>
	static string[] Save() { return new[] { "send AddClubOrEditManager ShowTipDialog @AddClubOrEditManager", "wait 1" }; }

	// From a set's clubs: add a club with the form and confirm the saved dialog.
	static string[] AddClub(string name)
	{
		// The parts are flattened in order: open the form, fill in the name and the five numbers
		// with values that pass their checks, save, then confirm the saved tip, which returns to
		// the club list.
		return new[] { new[] { AddItem, "wait 2" }, Field("Input_name", name, "OnSubmitCheckName"),
			Field("Input_Loft", "22.5"), Field("Input_Lie", "60"), Field("Input_Length", "100.3"), Field("Input_Torque", "3.5"), Field("Input_Head", "235"),
			Save(), new[] { "tap AddClubOrEditManager/" + Ok, "wait 2" } }.SelectMany(x => x).ToArray();
	}

	// On the set editor: the add (or rename, for an item) dialog with a name typed and saved.
	static string[] SetName(string name, string item = null)
	{
		// A null item opens the add dialog, and an item such as 0001_ClubSet opens the rename
		// dialog for that row; both use the same name field and save button.
		return new[] { item == null ? "send ClubManageEditor OnAddButtonClick @ClubManageEditor" : "send ClubManageEditor OnItemClick @ClubManageEditor/HangObject/" + item,
			"type ClubManageEditor/DeleteDialogObject/AddSet/InputSetName " + name, "tap ClubManageEditor/DeleteDialogObject/AddSet/SaveButton", "wait 1" };
	}

	/// <summary>
	/// The pattern is a regular expression; the ones passed here are plain text, so each match is
	/// one row's label.
	/// </summary>
	static int Count(string shown, string pattern) { return Regex.Matches(shown, pattern).Count; }

	[Fact]
	public void BrowseClubsShowsTheSetsThenASetsClubsAndBackGoesToTheSetsThenThePageBefore()
	{
		using (AppDriver app = new AppDriver())
		{
			app.Run(AppDriver.ToMain());
			string shown = app.Run(ToSets.Concat(new[] { "show" }).ToArray());
			Assert.Contains("ClubManageScript/HangItemObject/0001_SetItem/Item: Set 1", shown);
			// The club columns appear only once a set is opened.
			Assert.DoesNotContain("label_titleLoft", shown);
			shown = app.Run(OpenSet(1).Concat(new[] { "show" }).ToArray());
			Assert.Equal(13, Count(shown, "_LabelItem/Label_ClubName: "));
			// The first row holds the driver with its default values and the last row, 0012, the
			// putter; lengths are in centimetres.
			foreach (string s in new[] { "label_titleLoft: Loft", "LengthUnit: (cm)", "0000_LabelItem/Label_ClubName: Driver", "0000_LabelItem/Label_ClubLoft: 10.5",
				"0000_LabelItem/Label_ClubLie: 58", "0000_LabelItem/Label_ClubLength: 115.6", "0000_LabelItem/Label_ClubTorque: 4.5",
				"0000_LabelItem/Label_ClubHeadMass: 200", "0012_LabelItem/Label_ClubName: Putter" })
				Assert.Contains(s, shown);
			// The first back closes the open set and shows the set list again; the second back
			// leaves for the user page.
			shown = app.Run("send ClubManageScript OnClickBack", "wait 1", "show");
			Assert.Contains("0001_SetItem/Item: Set 1", shown);
			Assert.DoesNotContain("Label_ClubName", shown);
			Assert.Contains("== UserManagement", app.Run("send ClubManageScript OnClickBack", "wait 2", "show"));
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void EditClubSetsAddsRenamesAndDeletesWithTheirChecks()
	{
		using (AppDriver app = new AppDriver())
		{
			app.Run(AppDriver.ToMain());
			app.Run(ToSets);
			Assert.Contains("ClubManageEditor/HangObject/0000_ClubSet/Label_ClubName: Set 1", app.Run("send ClubManageScript OnEditClick", "wait 2", "show"));
			// An empty name is refused; the Ok tap after each refusal closes the tip before the
			// next dialog opens.
			Assert.Contains(Tip + "Please enter a set name.", app.Run(SetName("").Append("show").ToArray()));
			app.Run("tap ClubManageEditor/" + Ok);
			Assert.Contains(Tip + "This set name already exists.", app.Run(SetName("Set 1").Append("show").ToArray()));
			app.Run("tap ClubManageEditor/" + Ok);
			Assert.Contains("0001_ClubSet/Label_ClubName: Range", app.Run(SetName("Range").Append("show").ToArray()));
			// Renaming the second set to the first set's name runs into the same duplicate check
			// as adding.
			Assert.Contains(Tip + "This set name already exists.", app.Run(SetName("Set 1", "0001_ClubSet").Append("show").ToArray()));
			app.Run("tap ClubManageEditor/" + Ok);
			Assert.Contains("0001_ClubSet/Label_ClubName: Weekend", app.Run(SetName("Weekend", "0001_ClubSet").Append("show").ToArray()));
			// Set 1, Weekend, Three and Four make four sets. The next add is refused at once, and
			// the count stays at 4.
			app.Run(SetName("Three").Concat(SetName("Four")).ToArray());
			string shown = app.Run("send ClubManageEditor OnAddButtonClick @ClubManageEditor", "show");
			Assert.Contains(Tip + "No more club sets can be added.", shown);
			Assert.Equal(4, Count(shown, "_ClubSet/Label_ClubName: "));
			app.Run("tap ClubManageEditor/" + Ok);
			// Deleting row 0000 three times removes Set 1, Weekend and Three in turn, because the
			// rows are numbered again from 0000 after each delete.
			for (int n = 0; n < 3; n++)
			{
				Assert.Contains("DeleteObject/label_content: Delete this club set?", app.Run("send ClubManageEditor OnIconDeleteButtonClick @ClubManageEditor/HangObject/0000_ClubSet", "show"));
				app.Run("tap ClubManageEditor/DeleteDialogObject/DeleteObject/YesButton", "wait 1");
			}
			// With Four left alone, its delete icon gives the last-set tip instead of the confirm
			// dialog.
			shown = app.Run("send ClubManageEditor OnIconDeleteButtonClick @ClubManageEditor/HangObject/0000_ClubSet", "show");
			Assert.Contains(Tip + "The last club set cannot be deleted.", shown);
			Assert.Contains("0000_ClubSet/Label_ClubName: Four", shown);
			Assert.Equal(1, Count(shown, "_ClubSet/Label_ClubName: "));
			// Back in the club management, the remaining set is item 0001.
			shown = app.Run("tap ClubManageEditor/" + Ok, "send ClubManageEditor OnClickBack", "wait 2", "show");
			Assert.Contains("0001_SetItem/Item: Four", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void AddClubChecksItsFieldsSavesAfterTheDialogAndRefusesPastTwentyClubs()
	{
		using (AppDriver app = new AppDriver())
		{
			app.Run(AppDriver.ToMain());
			app.Run(ToSets.Concat(OpenSet(1)).ToArray());
			// The form opens in add mode, seen from its addclub title.
			Assert.Contains("AddClubOrEditManager/TitleObject [addclub]", app.Run(AddItem, "wait 2", "show"));
			// Driver already exists in this set, so the name check shows a tip and turns the label
			// red, read straight from the engine's UILabel.
			Assert.Contains(Tip + "This club name already exists.", app.Run(Field("Input_name", "Driver", "OnSubmitCheckName").Append("show").ToArray()));
			Assert.Equal(Color.red, GameObject.Find(Form + "Input_name/Label").GetComponent<UILabel>().color);
			app.Run("tap AddClubOrEditManager/" + Ok);
			// A value that is not a number fails the number check.
			Assert.Contains(Tip + "Enter a number up to 99.99.", app.Run(Field("Input_Loft", "2x").Append("show").ToArray()));
			Assert.Equal(Color.red, GameObject.Find(Form + "Input_Loft/Label").GetComponent<UILabel>().color);
			app.Run("tap AddClubOrEditManager/" + Ok);
			// 1200 is above the head weight's limit of 999, which has its own message.
			Assert.Contains(Tip + "Head weight: enter a number up to 999.", app.Run(Field("Input_Head", "1200").Append("show").ToArray()));
			app.Run("tap AddClubOrEditManager/" + Ok);
			// A right value in another field leaves the head weight wrong: no save.
			Assert.Contains(Tip + "Please fill in all fields.", app.Run(new[] { Field("Input_name", "4 Hybrid", "OnSubmitCheckName"), Field("Input_Loft", "22.5"),
				Field("Input_Lie", "60"), Field("Input_Length", "100.3"), Field("Input_Torque", "3.5"), Save(), new[] { "show" } }.SelectMany(x => x).ToArray()));
			app.Run("tap AddClubOrEditManager/" + Ok);
			// Every field is now checked with a passing value, so the save below succeeds.
			app.Run(new[] { Field("Input_name", "4 Hybrid", "OnSubmitCheckName"), Field("Input_Loft", "22.5"), Field("Input_Lie", "60"),
				Field("Input_Length", "100.3"), Field("Input_Torque", "3.5"), Field("Input_Head", "235") }.SelectMany(x => x).ToArray());
			Assert.Contains(Tip + "Saved successfully.", app.Run(Save().Append("show").ToArray()));
			// Confirming the saved tip returns to the club list, where the new club takes the next
			// row, 0013, after the 13 defaults at 0000 to 0012.
			string shown = app.Run("tap AddClubOrEditManager/" + Ok, "wait 2", "show");
			Assert.Contains("== ClubManagement", shown);
			foreach (string s in new[] { "0013_LabelItem/Label_ClubName: 4 Hybrid", "0013_LabelItem/Label_ClubLoft: 22.5", "0013_LabelItem/Label_ClubLength: 100.3", "0013_LabelItem/Label_ClubHeadMass: 235" })
				Assert.Contains(s, shown);
			// Clubs 15 to 20 are six more, taking the set from 14 to 20 clubs.
			for (int n = 15; n <= 20; n++) app.Run(AddClub("Club " + n));
			// At 20 the add row no longer opens the form: the list stays, shows the limit tip over
			// it, and still has 20 rows.
			shown = app.Run(AddItem, "wait 2", "show");
			Assert.Contains("== ClubManagement", shown);
			Assert.Contains("ClubManageScript/" + Tip + "A set holds at most 20 clubs.", shown);
			Assert.Equal(20, Count(shown, "_LabelItem/Label_ClubName: "));
			// The Ok tap closes the limit tip.
			Assert.DoesNotContain(Tip, app.Run("tap ClubManageScript/" + Ok, "show"));
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void EditShowsTheClubsValuesSavesAChangeAndDeleteRemovesTheClub()
	{
		using (AppDriver app = new AppDriver())
		{
			app.Run(AppDriver.ToMain());
			app.Run(ToSets.Concat(OpenSet(1)).ToArray());
			// Tapping a row opens the same form in edit mode, with a delete button and the club's
			// values filled in.
			string shown = app.Run("send ClubManageScript OnItemClick @ClubManageScript/HangItemObject/0000_LabelItem", "wait 2", "show");
			// The form shows the length with two decimals, 115.60, where the list shows 115.6.
			foreach (string s in new[] { "TitleObject [editclub]", "DeleteButtonObject [deleteclub]", "InputObject/Input_name/Label: Driver",
				"InputObject/Input_Loft/Label: 10.5", "InputObject/Input_Lie/Label: 58", "InputObject/Input_Length/Label: 115.60",
				"InputObject/Input_Torque/Label: 4.5", "InputObject/Input_Head/Label: 200", "LengthUnit: cm" })
				Assert.Contains("AddClubOrEditManager/" + s, shown);
			// Changing only the name and saving keeps the other values and the row count.
			shown = app.Run(Field("Input_name", "Big Driver", "OnSubmitCheckName").Concat(Save()).Concat(new[] { "tap AddClubOrEditManager/" + Ok, "wait 2", "show" }).ToArray());
			Assert.Contains("0000_LabelItem/Label_ClubName: Big Driver", shown);
			Assert.Contains("0000_LabelItem/Label_ClubLoft: 10.5", shown);
			Assert.Equal(13, Count(shown, "_LabelItem/Label_ClubName: "));
			// Row 0012 is the putter; its delete button asks for confirmation first.
			shown = app.Run("send ClubManageScript OnItemClick @ClubManageScript/HangItemObject/0012_LabelItem", "wait 2",
				"send AddClubOrEditManager ShowDeleteDialog @AddClubOrEditManager/DeleteButtonObject", "show");
			Assert.Contains("DeleteObject/label_content: Delete this club?", shown);
			// Yes deletes the club and returns to the list, now 12 rows without the putter.
			shown = app.Run("tap AddClubOrEditManager/DeleteDialogObject/DeleteObject/YesButton", "wait 2", "show");
			Assert.Contains("== ClubManagement", shown);
			Assert.Equal(12, Count(shown, "_LabelItem/Label_ClubName: "));
			Assert.DoesNotContain("Putter", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void TheDeleteButtonIsHiddenForTheUsersLastClub()
	{
		using (AppDriver app = new AppDriver())
		{
			// A second set with one club; the first set (and its 13 clubs) deleted.
			app.Run(AppDriver.ToMain());
			// Creates the empty set Solo and then deletes row 0000, which is Set 1, so Solo
			// becomes the user's only set.
			app.Run(ToSets.Concat(new[] { "send ClubManageScript OnEditClick", "wait 2" }).Concat(SetName("Solo")).ToArray());
			app.Run("send ClubManageEditor OnIconDeleteButtonClick @ClubManageEditor/HangObject/0000_ClubSet", "tap ClubManageEditor/DeleteDialogObject/DeleteObject/YesButton", "wait 1",
				"send ClubManageEditor OnClickBack", "wait 2");
			// Solo is item 0001 in the club management as the only set, and 7 Wood becomes the
			// user's only club.
			app.Run(OpenSet(1).Concat(AddClub("7 Wood")).ToArray());
			string shown = app.Run("send ClubManageScript OnItemClick @ClubManageScript/HangItemObject/0000_LabelItem", "wait 2", "show");
			Assert.Contains("AddClubOrEditManager/InputObject/Input_name/Label: 7 Wood", shown);
			// Editing the user's only club leaves out the delete button entirely.
			Assert.DoesNotContain("DeleteButtonObject", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void ChooseClubSwitchesSetsTurnsTheCarouselAndLeadsToCalibrationOnceTheSensorIsConnected()
	{
		// Choose is the chooser's path prefix, Send its message prefix and Dialog the tap prefix
		// for the buttons of its Bluetooth dialog.
		const string Choose = "NewChooseClubManageObjectScript/", Send = "send NewChooseClubManageObjectScript ", Dialog = "tap " + Choose + "DialogRootObject/DialogManager/";
		using (AppDriver app = new AppDriver())
		{
			// A second set "Range" with one club, chosen last in the club management; back to Main.
			app.Run(AppDriver.ToMain());
			// Adds Range as the second set, opens it as 0002 and gives it one club, then backs out
			// through the set list, the club management and the user page to Main.
			app.Run(ToSets.Concat(new[] { "send ClubManageScript OnEditClick", "wait 2" }).Concat(SetName("Range"))
				.Concat(new[] { "send ClubManageEditor OnClickBack", "wait 2" }).Concat(OpenSet(2)).Concat(AddClub("7 Wood"))
				.Concat(new[] { "send ClubManageScript OnClickBack", "wait 1", "send ClubManageScript OnClickBack", "wait 2", "send UserManagementScript OnBackClick", "wait 2" }).ToArray());
			// The chooser opens on Range, the set opened last, with its single club and no left
			// neighbour label.
			string shown = app.Run("send MainRootManagerScript OnExperClick", "wait 3", "show");
			Assert.Contains("== NewChooseClub", shown);
			Assert.Contains(Choose + "TextTotalClub: /1", shown);
			Assert.Contains(Choose + "TextCurClub: 1", shown);
			Assert.Contains("0000_ClubItem/ItemName: 7 Wood", shown);
			Assert.DoesNotContain("LeftButton/LeftText", shown);
			shown = app.Run(Send + "OnClickMenu", "wait 1", "show");
			Assert.Contains("MemuObject/HangTempObject/0001_LabelItem: 1. Set 1", shown);
			Assert.Contains("MemuObject/HangTempObject/0002_LabelItem: 2. Range", shown);
			// Choosing Set 1 in the menu and closing the menu shows its 13 clubs from the first.
			// Neighbours wrap around, so club 1's left label is the last club, Putter.
			shown = app.Run(Send + "OnLabelClick @" + Choose + "MemuObject/HangTempObject/0001_LabelItem", "wait 1", Send + "OnClickMenu", "wait 1", "show");
			Assert.DoesNotContain("HangTempObject", shown);
			foreach (string s in new[] { "TextTotalClub: /13", "TextCurClub: 1", "LeftButton/LeftText: Putter", "RightButton/RightText: 3 Wood" }) Assert.Contains(Choose + s, shown);
			Assert.Equal(13, Count(shown, "_ClubItem/ItemName: "));
			// A left turn moves forward one club, to club 2 with Driver on the left and 5 Wood on
			// the right; the wait lets the turn finish.
			shown = app.Run(Send + "OnLeftClick", "wait 3", "show");
			foreach (string s in new[] { "TextCurClub: 2", "LeftButton/LeftText: Driver", "RightButton/RightText: 5 Wood" }) Assert.Contains(Choose + s, shown);
			// Two right turns go back from club 2 to club 1, then wrap to club 13, whose
			// neighbours are Sand Wedge and Driver.
			shown = app.Run(Send + "OnRightClick", Send + "OnRightClick", "wait 3", "show");
			foreach (string s in new[] { "TextCurClub: 13", "LeftButton/LeftText: Sand Wedge", "RightButton/RightText: Driver" }) Assert.Contains(Choose + s, shown);
			// Another set after a turn opens at its first club, and so does Set 1 again.
			string menuSet = Send + "OnLabelClick @" + Choose + "MemuObject/HangTempObject/";
			// Picking Range after the turns opens it at its first club, and picking Set 1 again
			// starts at club 1, not at club 13.
			shown = app.Run(Send + "OnClickMenu", "wait 1", menuSet + "0002_LabelItem", "wait 1", Send + "OnClickMenu", "wait 1", "show");
			foreach (string s in new[] { "TextTotalClub: /1", "TextCurClub: 1" }) Assert.Contains(Choose + s, shown);
			shown = app.Run(Send + "OnClickMenu", "wait 1", menuSet + "0001_LabelItem", "wait 1", Send + "OnClickMenu", "wait 1", "show");
			foreach (string s in new[] { "TextCurClub: 1", "LeftButton/LeftText: Putter", "RightButton/RightText: 3 Wood" }) Assert.Contains(Choose + s, shown);
			// The sensor is not connected yet (registering does not connect it): the Bluetooth dialog.
			string club = Send + "OnClubClick @" + Choose + "HangClubObject/UIGrid/0001_ClubItem";
			// Without a connected sensor, tapping a club opens the Bluetooth dialog instead of
			// going on.
			Assert.Contains("DialogRootObject/DialogManager/Object_lable: ", app.Run(club, "wait 1", "show"));
			// Try again closes the dialog and stays in the chooser, while the go-back button leads
			// to Main instead.
			shown = app.Run(Dialog + "tryAgainButton", "wait 1", "show");
			Assert.Contains("== NewChooseClub", shown);
			Assert.DoesNotContain("DialogRootObject", shown);
			Assert.Contains("== Main", app.Run(club, "wait 1", Dialog + "Object_BTShow/GoBackMainButton", "wait 2", "show"));
			// Main's Bluetooth button connects the sensor; the club chosen then goes through settime and setclub.
			app.Run("send MainRootManagerScript OnClickToBTSetting", "wait 1", "send MainRootManagerScript OnExperClick", "wait 3");
			// Once the sensor is connected, the same club tap reaches Calibration, and settime and
			// setclub log success on the way.
			Assert.Contains("== Calibration", app.Run(club, "wait 0.2", "show"));
			Assert.Contains("settime success!", app.Log);
			Assert.Contains("setclub success!", app.Log);
			// Reads the memory singleton in the test's own process, where the user's current club
			// key is stored as "2".
			Assert.Equal("2", MemoryScript.GetInstance().M_GetUserCurClubKey());
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}
}
