using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Player in-process: a freshly woken scene over a data folder (a fresh one unless given),
/// typed commands, and what they printed.
/// </summary>
class Session
{
    public readonly string Folder;
    readonly StringWriter output = new StringWriter();

    /// <summary>The scripts' static state as a new process has it, taken before any session runs.</summary>
    static readonly Dictionary<FieldInfo, object> initial = typeof(Utils).GetFields(BindingFlags.Public | BindingFlags.Static)
        .ToDictionary(field => field, field => field.GetValue(null));

    public Session(string folder = null, Action<string> seed = null)
    {
        Folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        seed?.Invoke(Folder);
        foreach ((FieldInfo field, object value) in initial)
        {
            field.SetValue(null, field.FieldType.IsGenericType ? Activator.CreateInstance(field.FieldType, value) : value);
        }
        Console.SetOut(output);
        Player.Start(Folder);
    }

    public string Output => output.ToString();

    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Player.Run(command);
        }
        return output.ToString().Substring(from);
    }

    public T Get<T>(string path) => Player.Find(path).GetComponent<T>();

    public string Text(string path) => Get<Text>(path).text;

    public static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>The names of the active objects directly under parent, in order.</summary>
    public List<string> Children(string parent)
    {
        Transform transform = Player.Find(parent).transform;
        return Enumerable.Range(0, transform.childCount).Select(transform.GetChild)
            .Where(child => child.gameObject.activeSelf).Select(child => child.name).ToList();
    }

    public string File(string name) => System.IO.File.ReadAllText(Path.Combine(Folder, name));

    /// <summary>Opens chapter index of its volume and, when given, picks a sub-topic by its code.</summary>
    public void Open(int chapter, int topic = -1)
    {
        Run(chapter > 4 ? "toggle tab2 on" : "toggle tab1 on", "toggle titlePrefabs_" + chapter + "/open on");
        if (topic >= 0)
        {
            Run("tap chooseBtn", "toggle " + topic + "/chooseBtn on", "wait 0.5");
        }
    }

    /// <summary>Types the answer to the arithmetic question on screen, right or off by one, and confirms.</summary>
    public string Answer(bool right, string question = "num_1")
    {
        string shown = Text(question);
        int answer = Solve(shown) + (right ? 0 : 1);
        Run(answer.ToString().Select(digit => "tap " + digit).ToArray());
        Run("tap confirm", "wait 1");
        return shown;
    }

    public static int Solve(string question)
    {
        return Convert.ToInt32(new DataTable().Compute(question.TrimEnd('=').Replace('×', '*').Replace('÷', '/'), null));
    }

    /// <summary>Writes the app's own data files into a data folder before the app starts.</summary>
    public static Action<string> Data(List<PracticeRecordData> practice = null, List<ErrorData> errors = null)
    {
        return folder =>
        {
            if (practice != null)
            {
                System.IO.File.WriteAllText(Path.Combine(folder, "Practice.json"), JsonUtility.ToJson(new PracticeRecordList { PracticeRecordJson = practice }));
            }
            if (errors != null)
            {
                System.IO.File.WriteAllText(Path.Combine(folder, "Error.json"), JsonUtility.ToJson(new ErrorDataList { ErrorJson = errors }));
            }
        };
    }

    public static PracticeRecordData Record(string topic, int right, int wrong, string date)
    {
        return new PracticeRecordData
        {
            practiceTitleName = topic, practiceTitleEX = "", practiceUseTime = "1:5", rightNum = right, errorNum = wrong,
            practiceRecordList = Enumerable.Range(1, right + wrong).Select(i => i + "+1=" + (i + 1)).ToList(),
            practiceBoolList = Enumerable.Range(0, right + wrong).Select(i => i < right ? 1 : 0).ToList(),
            practiceTime = date
        };
    }

    public static ErrorData Mistakes(int chapter, int topicIndex, string topic, params string[] questions)
    {
        return new ErrorData
        {
            errorTitleIndex = chapter, errorTitleName = Utils.volumeText[chapter], errorTopicIndex = topicIndex,
            errorTopicName = topic, errorRecordList = questions.ToList()
        };
    }
}
