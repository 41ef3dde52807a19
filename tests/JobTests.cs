/*
 * Drives the Player through whole user jobs, one xUnit fact per job, using the Session helper.
 * Each fact builds a Session, sometimes seeding the data folder with Practice.json, Error.json or
 * PlayerPrefs first. It then types tap, toggle, wait and drag commands and checks on-screen texts,
 * active children, the printed "java:" and "sound:" lines and the saved JSON files. Every new
 * Session resets the shared Utils statics, and Session(app.Folder) restarts over the same data.
 * Amount gives the comparison fact the true sign, and Formula checks one line of the drill
 * overview.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, through the Player's own scene and typed commands.</summary>
public class JobTests
{
    [Fact]
    public void StartLoadsTheSavedRecordsMistakesAndMusicAndShowsTheAd()
    {
        // The seed runs before Player.Start. persistentDataPath must point at the folder before
        // SetInt, because the PlayerPrefs stub writes PlayerPrefs.json under that path.
        Session app = new Session(seed: folder =>
        {
            Session.Data(new List<PracticeRecordData> { Session.Record("进位加", 8, 2, "12月1日") },
                new List<ErrorData> { Session.Mistakes(1, 10, "2~6的乘法口诀", "2×3=5", "4×5=21") })(folder);
            Application.persistentDataPath = folder;
            PlayerPrefs.SetInt("music", 1);
        });

        // Output holds everything printed since the Session was built, so this checks the ad line
        // printed during start-up, before any command.
        Assert.Contains("java: showAD(0)", app.Output);
        app.Run("tap setBtn");
        Assert.True(app.Get<Toggle>("musicOn").isOn);
        app.Run("tap setBack", "tap recordsBtn");
        // The seeded record of 8 right and 2 wrong gives 10 practised and 8 right in the header.
        // Its title fills the first row, PracticePre_0.
        Assert.Equal("我的练习（已练10题，其中8题答对）", app.Text("myPracticeText"));
        Assert.Equal("进位加", app.Text("PracticePre_0/_elText"));
        app.Run("tap recordsBack", "tap mistakesBtn");
        // Mistakes took the chapter name from Utils.volumeText[1], and the two seeded questions
        // give the count of 2.
        Assert.Equal("表内乘法（一）", app.Text("unitPrefab(Clone)/_unit"));
        Assert.Equal("2道错题", app.Text("unitPrefab(Clone)/_num"));
    }

    [Fact]
    public void TheVolumesListTheirChaptersAndAChapterShowsItsFirstTopic()
    {
        Session app = new Session();
        // The first tab lists chapters 0 to 4 under Content, named by index and titled from
        // Utils.volumeText. Turning tab2 on hides volume1 and lists chapters 5 to 11 under
        // Content_2, so volumeText needs exactly twelve entries for both checks to pass.
        Assert.Equal(Enumerable.Range(0, 5).Select(i => "titlePrefabs_" + i), app.Children("Content"));
        Assert.Equal(Utils.volumeText.Take(5), Enumerable.Range(0, 5).Select(i => app.Text("titlePrefabs_" + i + "/knowledgeText")));
        app.Run("toggle tab2 on");
        Assert.False(Session.Shown("volume1"));
        Assert.Equal(Enumerable.Range(5, 7).Select(i => "titlePrefabs_" + i), app.Children("Content_2"));
        Assert.Equal(Utils.volumeText.Skip(5), Enumerable.Range(5, 7).Select(i => app.Text("titlePrefabs_" + i + "/knowledgeText")));

        // Chapters 3 and 10 both open as the final exam with a default of 40 questions. Open(10)
        // switches to tab2 because 10 is above 4.
        foreach (int finalExam in new[] { 3, 10 })
        {
            app.Open(finalExam);
            Assert.Equal("期末综合练习", app.Text("chooseText"));
            Assert.Equal("40", app.Text("topicNumText"));
        }
    }

    [Fact]
    public void TheSubTopicChooserListsTopicsAndSetsTheChosenOne()
    {
        Session app = new Session();
        // Per chapter: its topic titles and examples from Utils, the code of its last sub-topic,
        // and the default count shown once that topic is picked (10 for the unit topic, 20
        // otherwise).
        var chapters = new (int chapter, string[] topics, string[] examples, int last, string count)[]
        {
            (0, Utils.addAndSubtractText, Utils.addAndSubtractEx, 7, "20"),
            (1, Utils.multiplicationOneText, Utils.multiplicationOneEx, 12, "20"),
            (2, Utils.multiplicationTwoText, Utils.multiplicationTwoEx, 22, "20"),
            (4, Utils.unitConversionText, Utils.unitConversionEx, 31, "10"),
            (6, Utils.divisionTwoText, Utils.divisionTwoEx, 41, "20"),
            (7, Utils.mixedOperatioText, Utils.mixedOperatioEx, 54, "20"),
        };
        foreach (var c in chapters)
        {
            app.Open(c.chapter);
            app.Run("tap chooseBtn");
            Assert.Equal(Utils.volumeText[c.chapter], app.Text("chooseBG/title"));
            // Codes of a chapter's topics run contiguously up to last. For example, five topics
            // ending at code 12 give first = 12 - 5 + 1 = 8, and the rows are named 8 to 12.
            int first = c.last - c.topics.Length + 1;
            Assert.Equal(c.topics, Enumerable.Range(first, c.topics.Length).Select(i => app.Text(i + "/title_1")));
            Assert.Equal(c.examples, Enumerable.Range(first, c.topics.Length).Select(i => app.Text(i + "/title_2")));

            // The wait 0.5 lets the chooser close. After it, the panel is gone, chooseText names
            // the picked topic and Utils.topicTitleIndex holds its code.
            app.Run("toggle " + c.last + "/chooseBtn on", "wait 0.5");
            Assert.False(Session.Shown("chooseBG"));
            Assert.Equal(c.topics.Last(), app.Text("chooseText"));
            Assert.Equal(c.count, app.Text("topicNumText"));
            Assert.Equal(c.last, Utils.topicTitleIndex);
        }
    }

    [Fact]
    public void TheCountPickerOffersTheCountsOfTheTopicKind()
    {
        Session app = new Session();
        // Each case is a chapter, a sub-topic code (-1 keeps the default), the four counts
        // expected on count_0 to count_3, and the index to pick. For example, picking 2 from "20
        // 40 60 100" must show 60 and set Utils.topicNum to 60.
        foreach ((int chapter, int topic, string counts, int pick) in new[] { (0, -1, "10 20 30 40", 1), (0, 7, "20 40 60 100", 2), (3, -1, "40 60 80 120", 3) })
        {
            app.Open(chapter, topic);
            app.Run("tap countBtn");
            Assert.Equal(counts, string.Join(" ", Enumerable.Range(0, 4).Select(i => app.Text("count_" + i + "/Text"))));
            app.Run("toggle count_" + pick + " on");
            Assert.False(Session.Shown("topicNum"));
            Assert.Equal(counts.Split(' ')[pick], app.Text("topicNumText"));
            Assert.Equal(int.Parse(counts.Split(' ')[pick]), Utils.topicNum);
        }
    }

    [Fact]
    public void AnArithmeticDrillMarksTimesAndSavesItsRecordAndMistakes()
    {
        Session app = new Session();
        // Music is switched on before the drill, as the later checks on "sound:" lines expect.
        app.Run("tap setBtn", "toggle musicOn on", "tap setBack");
        app.Open(0);
        app.Run("tap start");
        // The counter starts at 1/10. "tips" previews the next question as "a+b=", and it is kept
        // to check that it becomes num_1 after this answer.
        Assert.Equal("1/10", app.Text("remainNum"));
        string preview = app.Text("tips");
        Assert.Matches(@"^\d+\+\d+=$", preview);

        // Digits append to the input, and a single delete empties the whole entry "12", not only
        // its last digit.
        app.Run("tap 1", "tap 2");
        Assert.Equal("12", app.Text("inputNum"));
        app.Run("tap delete");
        Assert.Equal("", app.Text("inputNum"));

        // Solve evaluates the question with DataTable.Compute after replacing × and ÷. Each digit
        // of the result is tapped in turn, so an answer of 47 becomes "tap 4", "tap 7".
        app.Run(Session.Solve(app.Text("num_1")).ToString().Select(d => "tap " + d).ToArray());
        // A right answer prints the select sound and shows the "right" sprite. The wait 1 then
        // moves on, and the previewed question becomes num_1.
        Assert.Contains("sound: select", app.Run("tap confirm"));
        Assert.Equal("right", app.Get<Image>("rightOrWrongImage").sprite.name);
        app.Run("wait 1");
        Assert.Equal("2/10", app.Text("remainNum"));
        Assert.Equal(preview, app.Text("num_1"));
        Assert.False(Session.Shown("rightOrWrongImage"));

        string wrong = app.Text("num_1");
        // (answer + 1) % 10 is a single digit that never equals the answer. For example, 47 gives
        // 48 % 10 = 8, and 9 gives 0.
        Assert.Contains("sound: beep", app.Run("tap " + (Session.Solve(wrong) + 1) % 10, "tap confirm"));
        Assert.Equal("wrong", app.Get<Image>("rightOrWrongImage").sprite.name);
        app.Run("wait 1");
        // The question on screen is kept before skipping, because a skipped question is expected
        // in the mistakes as shown. Skip advances at once, from 3/10 to 4/10, with no wait.
        string skipped = app.Text("num_1");
        app.Run("tap skip");
        Assert.Equal("4/10", app.Text("remainNum"));

        // After wait 3 the clock reads at least 0:03. Exit prints showAD(2) and must stop the
        // clock, so five seconds on the exit panel leave the time unchanged. Continue restarts it.
        app.Run("wait 3");
        string time = app.Text("time");
        Assert.Matches(@"^0:0[3-9]$", time);
        Assert.Contains("java: showAD(2)", app.Run("tap exit"));
        Assert.True(Session.Shown("exitPanel"));
        app.Run("wait 5");
        Assert.Equal(time, app.Text("time"));
        app.Run("tap continue", "wait 2");
        Assert.False(Session.Shown("exitPanel"));
        Assert.NotEqual(time, app.Text("time"));

        // Seven right answers to questions 4 to 10, plus the first, give 8 right. The typed wrong
        // answer and the skip give 2 wrong, and the last answer brings up the overview in place of
        // computePanel.
        for (int i = 4; i <= 10; i++)
        {
            app.Answer(true);
        }
        Assert.False(Session.Shown("computePanel"));
        Assert.True(Session.Shown("overPanel(Clone)"));
        // The drill leaves one record under the default topic name and one mistake entry under the
        // chapter name. The entry lists the wrong question with the typed digit appended (for
        // example "23+14=8") and the skipped question without an answer.
        PracticeRecordData record = JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson.Single();
        Assert.Equal(("不进位加", 8, 2), (record.practiceTitleName, record.rightNum, record.errorNum));
        ErrorData mistakes = JsonUtility.FromJson<ErrorDataList>(app.File("Error.json")).ErrorJson.Single();
        Assert.Equal("100以内的加法和减法（二）", mistakes.errorTitleName);
        Assert.Equal(new[] { wrong + (Session.Solve(wrong) + 1) % 10, skipped }, mistakes.errorRecordList);

        // Quitting from the exit panel closes the drill without saving, so Practice.json still
        // holds the single record.
        app.Run("tap closeOver");
        app.Open(0);
        app.Run("tap start", "tap exit", "tap quit");
        Assert.False(Session.Shown("computePanel"));
        Assert.Single(JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson);
    }

    /// <summary>
    /// Each unit maps to a factor of a common base per kind: grams, centimetres or minutes.
    /// </summary>
    static readonly Dictionary<string, int> Units = new Dictionary<string, int> { ["千克"] = 1000, ["克"] = 1, ["厘米"] = 1, ["米"] = 100, ["时"] = 60, ["分"] = 1 };

    /// <summary>
    /// Sums number × factor over every amount on one side. For example, "2千克30克" gives 2 × 1000 +
    /// 30 × 1 = 2030, so two sides compare as plain integers.
    /// </summary>
    static int Amount(string side) => Regex.Matches(side, @"(\d+)(千克|克|厘米|米|时|分)").Sum(m => int.Parse(m.Groups[1].Value) * Units[m.Groups[2].Value]);

    [Fact]
    public void AUnitComparisonDrillMarksTheSignAndSavesItsRecord()
    {
        Session app = new Session();
        // The cases are the unit chapter's default topic, its topic 31 and chapter 11's default.
        // Each run answers the first question right and the second wrong by swapping < and > (an
        // "=" question is answered "<"), then ends the ten questions with eight skips.
        foreach ((int chapter, int topic) in new[] { (4, -1), (4, 31), (11, -1) })
        {
            app.Open(chapter, topic);
            app.Run("tap start");
            foreach (bool right in new[] { true, false })
            {
                int left = Amount(app.Text("num_left")), other = Amount(app.Text("num_right"));
                string sign = left < other ? "<" : left > other ? ">" : "=";
                app.Run("tap " + (right ? sign : sign == "<" ? ">" : "<"), "tap confirm");
                Assert.Equal(right ? "right" : "wrong", app.Get<Image>("rightWrongImage").sprite.name);
                app.Run("wait 1");
            }
            app.Run(Enumerable.Repeat("tap skip", 8).ToArray());
            Assert.True(Session.Shown("overPanel(Clone)"));
            PracticeRecordData record = JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson.First();
            // One right and nine wrong are expected, under the title now in Utils.topicTitle.
            Assert.Equal((Utils.topicTitle, 1, 9), (record.practiceTitleName, record.rightNum, record.errorNum));
            app.Run("tap closeOver");
        }

        // With Utils.isApp false the records are expected on the Desktop under HOME. So HOME
        // points at the data folder while the drill runs, Desktop is created first, and HOME is
        // restored before the assertion. The next Session resets isApp.
        string home = System.Environment.GetEnvironmentVariable("HOME");
        System.Environment.SetEnvironmentVariable("HOME", app.Folder);
        System.IO.Directory.CreateDirectory(app.Folder + "/Desktop");
        Utils.isApp = false;
        app.Open(4);
        app.Run("tap start");
        app.Run(Enumerable.Repeat("tap skip", 10).ToArray());
        System.Environment.SetEnvironmentVariable("HOME", home);
        Assert.Equal(10, JsonUtility.FromJson<PracticeRecordList>(app.File("Desktop/Practice.json")).PracticeRecordJson.First().errorNum);
    }

    [Fact]
    public void TheOverviewShowsTheRoundAndShares()
    {
        Session app = new Session();
        app.Open(1);
        // Waiting 62 seconds pushes the time past one minute, so the overview must read 1分 plus at
        // least 2秒.
        app.Run("tap start", "wait 62");
        string first = app.Answer(true);
        app.Run(Enumerable.Repeat("tap skip", 9).ToArray());

        Assert.Equal("2~6的乘法口诀", app.Text("title_1"));
        Assert.Equal("10", app.Text("totalNumber"));
        Assert.Equal("1", app.Text("rightNum"));
        Assert.Matches(@"^1分[2-9]秒$", app.Text("timeNum"));
        // The overview lists one formula per question, ten in all. The first shows the question
        // with its answer and a right mark, and the skipped second shows a wrong mark.
        List<string> shown = app.Children("showContent");
        Assert.Equal(10, shown.Count);
        Formula(app, 1, first + Session.Solve(first), "right");
        Formula(app, 2, null, "wrong");
        Assert.Contains("java: shareApk()", app.Run("tap share"));
    }

    /// <summary>
    /// Checks the k-th formula clone, counted from 1 by the "#k" suffix, by its text and by the
    /// sprite name of the first Image under it.
    /// </summary>
    static void Formula(Session app, int k, string text, string mark)
    {
        Text formula = app.Get<Text>("formula(Clone)#" + k);
        // A null text skips the text check, for the skipped question whose shown text is not
        // asserted.
        if (text != null)
        {
            Assert.Equal(text, formula.text);
        }
        Assert.Equal(mark, formula.GetComponentInChildren<Image>().sprite.name);
    }

    [Fact]
    public void PracticeRecordsListOpenDeleteAndClear()
    {
        // Two records share a date, so the list must group them under one date header: header, two
        // rows, header, one row. The totals are 10 + 10 + 20 = 40 practised and 8 + 5 + 20 = 33
        // right, and the seeded time "1:5" shows as 1分5秒.
        Session app = new Session(seed: Session.Data(new List<PracticeRecordData>
        {
            Session.Record("进位加", 8, 2, "12月2日"), Session.Record("退位减", 5, 5, "12月2日"), Session.Record("7~9的乘法口诀", 20, 0, "12月1日")
        }));
        app.Run("tap recordsBtn");
        Assert.False(Session.Shown("tipsText"));
        Assert.Equal(new[] { "timeText(Clone)", "PracticePre_0", "PracticePre_1", "timeText(Clone)", "PracticePre_2" }, app.Children("Content_Practice"));
        Assert.Equal(new[] { "12月2日", "12月1日" }, new[] { 1, 2 }.Select(k => app.Text("timeText(Clone)#" + k)));
        Assert.Equal("我的练习（已练40题，其中33题答对）", app.Text("myPracticeText"));
        Assert.Equal("答对5题（共10题）", app.Text("PracticePre_1/_rightText"));
        Assert.Equal("用时1分5秒", app.Text("PracticePre_1/_timeText"));

        // Tapping a row reopens that record's overview. In delete mode, ticking rows 0 and 1 puts
        // 2 on the clear button, and clearing leaves one header whose remaining row is renamed
        // PracticePre_0. The file keeps only the third record.
        app.Run("tap PracticePre_1");
        Assert.Equal("退位减", app.Text("title_1"));
        Assert.Equal("5", app.Text("rightNum"));
        app.Run("tap closeOver", "tap deleteText", "toggle PracticePre_0/toggle on", "toggle PracticePre_1/toggle on");
        Assert.Equal("清除记录(2)", app.Text("clearText"));
        app.Run("tap clearBtn");
        Assert.Equal(new[] { "timeText(Clone)", "PracticePre_0" }, app.Children("Content_Practice"));
        Assert.Equal("12月1日", app.Text("timeText(Clone)"));
        Assert.Equal("7~9的乘法口诀", JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson.Single().practiceTitleName);

        // Clear-all needs the confirm step. Afterwards the empty list shows tipsText, and
        // Practice.json holds an empty list rather than disappearing.
        app.Run("tap deleteText", "toggle PracticePre_0/toggle on", "tap clearAll", "tap confirmDelete");
        Assert.True(Session.Shown("tipsText"));
        Assert.Empty(app.Children("Content_Practice"));
        Assert.Empty(JsonUtility.FromJson<PracticeRecordList>(app.File("Practice.json")).PracticeRecordJson);

        app.Run("tap recordsBack");
        app.Open(0);
        app.Run("tap start");
        app.Run(Enumerable.Repeat("tap skip", 10).ToArray());
        // Clearing with nothing ticked deletes nothing, so the new drill's record stays.
        app.Run("tap closeOver", "tap recordsBtn", "tap deleteText", "tap clearBtn");
        Assert.Equal(new[] { "timeText(Clone)", "PracticePre_0" }, app.Children("Content_Practice"));
    }

    /// <summary>
    /// Three entries: chapter 7 with two questions, and chapter 0 under two topics with one and two
    /// questions.
    /// </summary>
    static Session MistakeBook() => new Session(seed: Session.Data(errors: new List<ErrorData>
    {
        Session.Mistakes(7, 53, "带括号的混合运算", "12÷(6-2)=4", "20-3×4=9"),
        Session.Mistakes(0, 0, "不进位加", "12+5=18"),
        Session.Mistakes(0, 3, "退位减", "52-37=25", "61-18=42"),
    }));

    [Fact]
    public void TheMistakeBookListsChaptersTopicsAndQuestionsToChoose()
    {
        Session app = MistakeBook();
        app.Run("tap mistakesBtn");
        // Chapter 0 is listed ahead of chapter 7 even though it was seeded second, and its two
        // topics merge into one count of 3.
        Assert.Equal(new[] { "100以内的加法和减法（二）", "混合运算" }, new[] { 1, 2 }.Select(k => app.Text("unitPrefab(Clone)#" + k + "/_unit")));
        Assert.Equal(new[] { "3道错题", "2道错题" }, new[] { 1, 2 }.Select(k => app.Text("unitPrefab(Clone)#" + k + "/_num")));

        app.Run("tap unitPrefab(Clone)");
        Assert.Equal("共3道题", app.Text("unitPanel/_num"));
        // Each topic header is followed by its questions, shown without their stored answers, for
        // example "12+5=18" becomes "12+5=".
        Assert.Equal(new[] { "titleChoose(Clone)", "formulaUnit(Clone)", "titleChoose(Clone)", "formulaUnit(Clone)", "formulaUnit(Clone)" }, app.Children("Content_Unit"));
        Assert.Equal(new[] { "不进位加", "12+5=", "退位减", "52-37=", "61-18=" },
            new[] { "titleChoose(Clone)#1/topic", "formulaUnit(Clone)#1", "titleChoose(Clone)#2/topic", "formulaUnit(Clone)#2", "formulaUnit(Clone)#3" }.Select(app.Text));
        // A topic toggle selects all of its questions, here two. Select-all selects all three and
        // also turns each topic toggle on.
        app.Run("toggle titleChoose(Clone)#2/_unitToggle on");
        Assert.Equal("全选（已选择2道题）", app.Text("_chooseNum"));
        app.Run("toggle titleChoose(Clone)#2/_unitToggle off");
        Assert.Equal("全选（已选择0道题）", app.Text("_chooseNum"));
        app.Run("toggle _selectAll on");
        Assert.Equal("全选（已选择3道题）", app.Text("_chooseNum"));
        Assert.True(app.Get<Toggle>("titleChoose(Clone)#1/_unitToggle").isOn);
    }

    [Fact]
    public void AMistakeDrillAsksTheChosenQuestionsAndDropsTheCorrectedOnes()
    {
        Session app = MistakeBook();
        // Practising with nothing selected shows a tip that hides after two seconds.
        app.Run("tap mistakesBtn", "tap unitPrefab(Clone)#2", "tap practise");
        Assert.Equal("未选择练习的题目哦！", app.Text("btnTips/Text"));
        app.Run("wait 2");
        Assert.False(Session.Shown("btnTips"));

        app.Run("toggle _selectAll on", "tap practise");
        Assert.Equal("1/2", app.Text("remainNum"));
        // Answer(true) types the true value, here 12 / 4 = 3, not the stored wrong answer. A
        // corrected question leaves the book, and an unmatched one stays, so chapter 7 keeps only
        // "20-3×4=9" and chapter 0 still holds 3 questions.
        Assert.Equal("12÷(6-2)=", app.Answer(true));
        Assert.Equal("20-3×4=", app.Answer(false));
        Assert.True(Session.Shown("overPanel(Clone)"));
        Assert.Equal("错题集修正", app.Text("title_1"));
        Assert.Equal("1", app.Text("rightNum"));
        List<ErrorData> book = JsonUtility.FromJson<ErrorDataList>(app.File("Error.json")).ErrorJson;
        Assert.Equal(new[] { "20-3×4=9" }, book.Single(e => e.errorTitleIndex == 7).errorRecordList);
        Assert.Equal(3, book.Where(e => e.errorTitleIndex == 0).Sum(e => e.errorRecordList.Count));

        app = MistakeBook();
        app.Run("tap mistakesBtn", "tap unitPrefab(Clone)", "toggle _selectAll on", "tap practise", "tap skip");
        Assert.Equal("52-37=", app.Text("num_1"));
        // 15 is the right answer to 52-37. The skip tapped while the mark shows must not skip a
        // further question, so after the wait the counter is 3/3 with the last question.
        app.Run("tap 1", "tap 5", "tap confirm", "tap skip", "wait 1");
        Assert.Equal(("3/3", "61-18="), (app.Text("remainNum"), app.Text("num_1")));
    }

    [Fact]
    public void PrintingMistakesSendsTheChosenQuestions()
    {
        Session app = MistakeBook();
        app.Run("tap mistakesBtn", "tap unitPrefab(Clone)", "tap printWrong");
        Assert.Equal("未选择打印的题目哦！", app.Text("btnTips/Text"));
        // The print line holds the chapter name, a slash, then each selected question ending in
        // ";", with no answers.
        Assert.Contains("java: printTitle(100以内的加法和减法（二）/52-37=;61-18=;)",
            app.Run("toggle titleChoose(Clone)#2/_unitToggle on", "tap printWrong"));
    }

    [Fact]
    public void PrintingAWorksheetSendsTheTopicAndItsCountOfQuestions()
    {
        Session app = new Session();
        app.Open(0, 3);
        app.Run("tap countBtn", "toggle count_1 on");
        // Picks the single printTitle line among everything one print tap outputs.
        string Print() => app.Run("tap print").Split('\n').Single(l => l.StartsWith("java: printTitle("));
        string line = Print();
        // Topic 3 with count_1 must print exactly 20 questions "a - b =". Every question must have
        // a units digit of a smaller than that of b, so each needs a borrow.
        Match sheet = Regex.Match(line, @"^java: printTitle\(退位减/((\d+) - (\d+) =;){20}\)$");
        Assert.True(sheet.Success, line);
        Assert.All(sheet.Groups[2].Captures.Zip(sheet.Groups[3].Captures), q => Assert.True(int.Parse(q.First.Value) % 10 < int.Parse(q.Second.Value) % 10));

        // Topic 51 with count_3 must print 40 questions with two operators each. At least one must
        // be ÷ then ×, and every × × product must stay at or below 99.
        app.Open(7, 51);
        app.Run("tap countBtn", "toggle count_3 on");
        line = Print();
        Assert.StartsWith("java: printTitle(乘除混合运算/", line);
        MatchCollection mixed = Regex.Matches(line, @"(\d+) ([×÷]) (\d+) ([×÷]) (\d+) =;");
        Assert.Equal(40, mixed.Count);
        Assert.Contains(mixed, q => q.Groups[2].Value == "÷" && q.Groups[4].Value == "×");
        Assert.All(mixed.Where(q => q.Groups[2].Value == "×" && q.Groups[4].Value == "×"), q => Assert.True(Session.Solve(q.Value.TrimEnd(';')) <= 99, q.Value));
    }

    [Fact]
    public void SettingsKeepMusicAndPurchasesStayUnpaidUntilConfirmed()
    {
        Session app = new Session();
        app.Run("tap setBtn", "toggle musicOn on");
        // The music setting outlives a restart on the same folder: Utils.isMusic is true again and
        // the toggle starts on.
        app = new Session(app.Folder);
        Assert.True(Utils.isMusic);
        app.Run("tap setBtn");
        Assert.True(app.Get<Toggle>("musicOn").isOn);
        app.Run("tap setBack");

        // The stub activity only prints OrderPrice(0) and never replies, so after a restart the ad
        // still shows and the button stays usable.
        Assert.Contains("java: OrderPrice(0)", app.Run("tap setBtn", "tap vipBtn"));
        app = new Session(app.Folder);
        Assert.Contains("java: showAD(0)", app.Output);
        app.Run("tap setBtn");
        Assert.True(app.Get<Button>("vipBtn").interactable);
        // The test calls VipPaySuccess itself. Afterwards the button is disabled and labelled
        // paid, a tap on it reports an error, and the next start prints no showAD.
        app.Get<MySetPanel>("setting").VipPaySuccess("paid");
        Assert.False(app.Get<Button>("vipBtn").interactable);
        Assert.Equal("付费去广告(已支付)", app.Text("vipBtn/Text"));
        Assert.Contains("error: vipBtn is not interactable", app.Run("tap vipBtn"));
        app = new Session(app.Folder);
        Assert.DoesNotContain("java: showAD", app.Output);

        app.Run("tap setBtn", "tap allVersionBtn");
        Assert.True(Session.Shown("versionPanel"));
        app.Run("tap versionBack");
        Assert.False(Session.Shown("versionPanel"));
        Assert.Contains("java: shareApk()", app.Run("tap shareApp"));
        Assert.Contains("java: exitApp()", app.Run("tap exitApp"));

        app.Run("tap setBack");
        app.Open(0);
        // Buying inside a chapter sends price index 1, and closeBuy hides the buyPrint panel.
        Assert.Contains("java: OrderPrice(1)", app.Run("tap buy"));
        app.Run("tap closeBuy");
        Assert.False(Session.Shown("buyPrint"));
    }

    [Fact]
    public void TheScratchPadDrawsStrokesClearsAndCloses()
    {
        Session app = new Session();
        app.Open(0);
        app.Run("tap start", "tap draftBtn");
        Assert.True(Session.Shown("draftPanel"));
        // Each drag makes one PaintBrush clone whose LineRenderer holds one position per point,
        // here 3 and 2. Clearing removes every clone.
        app.Run("drag 10,10 20,20 30,30", "drag 50,50 60,60");
        Assert.Equal(new[] { 3, 2 }, new[] { 1, 2 }.Select(k => app.Get<LineRenderer>("PaintBrush(Clone)#" + k).positionCount));
        app.Run("tap clearDraft");
        Assert.False(Session.Shown("PaintBrush(Clone)"));
        app.Run("tap closeDraft");
        Assert.False(Session.Shown("draftPanel"));
    }
}
