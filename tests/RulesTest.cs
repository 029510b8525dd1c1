using System.Collections.Generic;
using Xunit;

/// <summary>The rules the hall's load rests on: the JSON helpers, the bridge choice, the event table.</summary>
public class RulesTest
{
    [Fact]
    public void JsonKeepsTheShapesTheScriptsCompare()
    {
        Dictionary<string, object> d = ToolFile.JsonDeserializeDics("{\"userId\":1002,\"expoId\":\"1001\",\"furniturePosition\":\"\",\"x\":1.5,\"list\":[1,\"a\"]}");
        Assert.Equal("1002", ToolFile.JsonSerialize(d["userId"]));
        Assert.Equal("\"1001\"", ToolFile.JsonSerialize(d["expoId"]));
        Assert.Equal("\"\"", ToolFile.JsonSerialize(d["furniturePosition"]));
        Assert.Equal(1.5, d["x"]);
        Assert.Equal(new List<object> { 1L, "a" }, ToolFile.JsonDeserializeList(ToolFile.JsonSerialize(d["list"])));
        Assert.Equal("{\"name\":\"张三\"}", ToolFile.JsonDeserializeString(new Dictionary<string, object> { ["name"] = "张三" }));
        Assert.Null(ToolFile.JsonDeserializeDics("[1]"));
        Assert.Null(ToolFile.JsonDeserializeList("not json"));
    }

    [Fact]
    public void UnicodeEscapesBecomeText()
    {
        Assert.Equal("张三", ToolFile.UniconToString("\\u5f20\\u4e09"));
        Assert.Equal(string.Empty, ToolFile.UniconToString(string.Empty));
        Assert.DoesNotContain("张", ToolFile.UniconToString("\\u5f20\\uzz"));
    }

    [Fact]
    public void FactoryPicksTheBridgeAndKeepsItForAnUnknownName()
    {
        Assert.IsType<IOSInterface>(InterfaceFactory.InterfaceInstance("IOS"));
        Assert.IsType<IOSInterface>(InterfaceFactory.InterfaceInstance("Windows"));
        Assert.IsType<WebInterface>(InterfaceFactory.InterfaceInstance("Web"));
        Assert.IsType<AndroidInterface>(InterfaceFactory.InterfaceInstance("Android"));
    }

    [Fact]
    public void RegisteringANameAgainReplacesItsHandler()
    {
        EventHandler events = new EventHandler();
        string seen = null;
        events.addEventHandler("loadModel", o => seen = "first");
        events.addEventHandler("loadModel", o => seen = "second " + o);
        events.EventTable["loadModel"]("x");
        Assert.Single(events.EventTable);
        Assert.Equal("second x", seen);
        Assert.Same(EventHandler.Instance(), EventHandler.Instance());
    }
}
