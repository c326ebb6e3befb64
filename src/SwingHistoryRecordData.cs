/*
 * Plain data holder for one swing history entry: item name and key plus club name, club length,
 * speed, time and score, all kept as strings.
 */
using System; // C#中所包含的命名空间
using System.Collections; // 提供了一组集合接口和它们的简单实现。
using System.Collections.Generic; // 提供定义泛型集合的接口和类的基类。
using System.Linq; // 用LINQ查询进行数据查询。

public class SwingHistoryRecordData {

    public string ItemName;
    public string ItemKey;

    public string clubName;
    public string clubLength;
    public string speedStr;
    public string timeStr;
    public string scoreStr;

    public SwingHistoryRecordData() {

    }

}
