// 调用方示例:按菜单编号选动作,设参数,处理图像文件并写出结果。
// dotnet run --project example -- <菜单编号> <输入图像> <输出图像> [key=value ...]
using System;
using System.Globalization;
using System.Linq;
using OpenCvSharp;
using SmartCoalApplication.Core;
using SmartCoalApplication.Core.Param;

// Enum.Parse accepts a name or a number. Each concrete ParamObject subclass is created with its
// parameterless constructor, and Single throws unless exactly one has the matching MenuId.
ActionType menuId = Enum.Parse<ActionType>(args[0]);
ParamObject action = typeof(ParamObject).Assembly.GetTypes()
    .Where(type => type.IsSubclassOf(typeof(ParamObject)) && !type.IsAbstract)
    .Select(type => (ParamObject)Activator.CreateInstance(type))
    .Single(candidate => candidate.MenuId == menuId);

foreach (string setting in args.Skip(3))
{
    string[] pair = setting.Split('=', 2);
    // Get also finds keys under a choice's currently chosen option, so set the choice before keys
    // that live under it; an unknown key throws. OddNumber matches the IntegerNumber case, and its
    // setter makes the value odd.
    switch (action.Lists.Get<Args>(pair[0]) ?? throw new ArgumentException("unknown key " + pair[0]))
    {
        case IntegerNumber number: number.value = int.Parse(pair[1]); break;
        case DecimalNumber number: number.value = double.Parse(pair[1], CultureInfo.InvariantCulture); break;
        // A hex RGB value gets full alpha, so FF8000 becomes 0xFFFF8000; unchecked is needed
        // because 0xFF000000 exceeds int.MaxValue.
        case ColorNumber color: color.Value = unchecked((int)0xFF000000) | Convert.ToInt32(pair[1].TrimStart('#'), 16); break;
        case ChoiseArray choise: choise.value = int.Parse(pair[1]); break;
    }
}

Console.WriteLine($"{(int)menuId} {menuId}");
void Print(Args[] parameters)
{
    foreach (Args parameter in parameters)
    {
        object value = parameter switch
        {
            IntegerNumber number => number.value,
            DecimalNumber number => number.value,
            ColorNumber color => "#" + (color.Value & 0xFFFFFF).ToString("X6"),
            ChoiseArray choise => choise.value,
            _ => null,
        };
        Console.WriteLine($"  {parameter.key} ({parameter.name}) = {value}");
        // This matches only when a chosen option exists and has args, then recurses into them.
        if (parameter is ChoiseArray { Chosen.args: Args[] chosen })
            Print(chosen);
    }
}
// Printing after the settings shows the values as clamped by each setter.
Print(action.Lists.ToArray());

using Mat src = Cv2.ImRead(args[1]);
using Mat dst = action.PerformProcess(src);
Cv2.ImWrite(args[2], dst);
