/*
 * Checks edge rules of the drills through Session. An empty confirm does nothing, input stops at
 * four digits, and a second confirm does not advance twice. "Again" restarts cleanly, unit drills
 * hold a single sign, and remainder questions ask only for the remainder.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths that the drills rest on.</summary>
public class RuleTests
{
    [Fact]
    public void TheKeypadAndConfirmOfADrillKeepTheirRules()
    {
        Session app = new Session();
        app.Open(0);
        // Confirming with no input neither marks nor advances the question.
        app.Run("tap start", "tap confirm", "wait 1");
        Assert.Equal("1/10", app.Text("remainNum"));
        Assert.False(Session.Shown("rightOrWrongImage"));

        // The fifth digit is ignored, so input caps at four digits. A double confirm advances only
        // once, and the saved record still lists exactly ten questions.
        app.Run("tap 1", "tap 2", "tap 3", "tap 4", "tap 5");
        Assert.Equal("1234", app.Text("inputNum"));
        app.Run("tap confirm", "tap confirm", "wait 1");
        Assert.Equal("2/10", app.Text("remainNum"));
        app.Run(Enumerable.Repeat("tap skip", 9).ToArray());
        Assert.Equal(10, JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson.Single().practiceRecordList.Count);
    }

    [Fact]
    public void AnsweringAgainEndsWithTheOverviewAndNoDrillPanelLeft()
    {
        Session app = new Session();
        app.Open(0);
        app.Run("tap start");
        app.Run(Enumerable.Repeat("tap skip", 10).ToArray());
        // The restarted drill must end with the overview and no drill panel or counter left
        // behind.
        app.Run("tap again", "wait 0.5");
        Assert.Equal("1/10", app.Text("remainNum"));
        app.Run(Enumerable.Repeat("tap skip", 10).ToArray());
        Assert.True(Session.Shown("overPanel(Clone)"));
        Assert.False(Session.Shown("computePanel"));
        Assert.False(Session.Shown("remainNum"));
    }

    [Fact]
    public void AUnitDrillTakesOneSignAndNeedsOne()
    {
        Session app = new Session();
        app.Open(4);
        app.Run("tap start", "tap confirm", "wait 1");
        Assert.Equal("1/10", app.Text("remainNum"));
        // A second sign replaces the first instead of appending, and delete clears it.
        app.Run("tap <", "tap >");
        Assert.Equal(">", app.Text("inputSymbol"));
        app.Run("tap delete");
        Assert.Equal("", app.Text("inputSymbol"));
    }

    [Fact]
    public void AMistakeDrillOfRemaindersAsksForTheRemainderAndEmptiesTheBook()
    {
        Session app = new Session(seed: Session.Data(errors: new List<ErrorData> { Session.Mistakes(8, 102, "有余数的除法", "17÷5=3......1") }));
        app.Run("tap mistakesBtn", "tap unitPrefab(Clone)", "toggle _selectAll on", "tap practise");
        // A remainder question is shown up to the dots, and 17 = 5 × 3 + 2 makes 2 the right
        // entry. Correcting the book's only question empties Error.json, and wrongTips then shows.
        Assert.Equal("17÷5=3......", app.Text("num_1"));
        app.Run("tap 2", "tap confirm");
        Assert.Equal("right", app.Get<UnityEngine.UI.Image>("rightOrWrongImage").sprite.name);
        app.Run("wait 1", "tap closeOver", "tap wrongBack", "tap mistakesBtn");
        Assert.Empty(JsonUtility.FromJson<ErrorDataList>(app.File("Error.json")).ErrorJson);
        Assert.True(Session.Shown("wrongTips"));
    }
}
