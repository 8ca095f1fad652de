/*
 * Reflection tests require every ParamObject subclass in the core assembly to be named "Action"
 * plus its numeric MenuId and to give every parameter, option and option parameter a label. A
 * second test checks clamping and odd rounding.
 */
using System;
using System.Linq;
using SmartCoalApplication.Core.Param;
using SmartCoalApplication.Data.Action;
using Xunit;

public class ParamTests
{
    [Fact]
    public void EveryActionHasItsMenuIdAndLabelledParameters()
    {
        Type[] actions = typeof(ParamObject).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(ParamObject))).ToArray();
        // This pins the number of action classes at 18.
        Assert.Equal(18, actions.Length);
        foreach (Type type in actions)
        {
            ParamObject action = (ParamObject)Activator.CreateInstance(type);
            Assert.Equal(type.Name, "Action" + (int)action.MenuId);
            // The list is flattened to each parameter, plus for each choice every option (not only
            // the chosen one) and that option's args, with null args treated as empty.
            foreach (Args parameter in action.Lists.SelectMany(arg => new[] { arg }
                .Concat((arg as ChoiseArray)?.options.SelectMany(option => new Args[] { option }.Concat(option.args ?? [])) ?? [])))
                Assert.False(string.IsNullOrEmpty(parameter.name), type.Name + " " + parameter.key);
        }
    }

    [Fact]
    public void NumbersStayWithinTheirRangeAndWindowSizesStayOdd()
    {
        Action5020 portray = new Action5020();
        IntegerNumber threshold = portray.Lists.Get<IntegerNumber>("Threshold");
        OddNumber size = portray.Lists.Get<OddNumber>("Size");
        threshold.value = 300;
        Assert.Equal(255, threshold.value);
        threshold.value = -1;
        Assert.Equal(0, threshold.value);
        size.value = 16;
        Assert.Equal(17, size.value);
        size.value = 100;
        Assert.Equal(99, size.value);
        size.value = 2;
        Assert.Equal(3, size.value);
        DecimalNumber sigma = new Action5030().Lists.Get<DecimalNumber>("Sigma");
        sigma.value = 0;
        // 0 clamps to the minimum; the six-digit precision allows for 0.1m stored as a double.
        Assert.Equal(0.1, sigma.value, 6);
        sigma.value = 200;
        // 200 clamps to the maximum of 127.
        Assert.Equal(127, sigma.value);
    }
}
