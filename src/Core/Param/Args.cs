/*
 * Parameter types for image actions: every Args has a key used for lookup and a name used as its
 * label. IntegerNumber and DecimalNumber clamp on every assignment to value, and OddNumber first
 * raises even values by one. A ChoiseArray selects one of its BooleanObject options by matching
 * the option key against its integer value as text. Get searches a list and, through each choice,
 * the parameters of the option currently chosen.
 */
using System;
using System.Collections.Generic;

namespace SmartCoalApplication.Core.Param
{
    /// <summary>
    /// 参数基类
    /// </summary>
    public abstract class Args
    {
        public string key;
        public string name;
    }

    /// <summary>
    /// 整数参数,值限制在最小值与最大值之间
    /// </summary>
    public class IntegerNumber : Args
    {
        /// <summary>
        /// The bounds are fixed at construction and applied on every set.
        /// </summary>
        private readonly int min, max;
        private int number;

        public IntegerNumber(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Nothing in this class copies initialValue into value or clamps it.
        /// </summary>
        public int initialValue;

        public int value
        {
            get => number;
            // Limit is virtual so OddNumber can adjust a value before it is clamped.
            set => number = Limit(value);
        }

        protected virtual int Limit(int number) => Math.Clamp(number, min, max);
    }

    /// <summary>
    /// 奇数参数(窗口尺寸),偶数取下一个奇数
    /// </summary>
    public class OddNumber : IntegerNumber
    {
        public OddNumber(int min, int max) : base(min, max) { }

        /// <summary>
        /// An even value is raised by one before clamping, so 16 becomes 17, 2 becomes 3, and 100
        /// becomes 101, which a maximum of 99 then clamps.
        /// </summary>
        protected override int Limit(int number) => base.Limit(number % 2 == 0 ? number + 1 : number);
    }

    /// <summary>
    /// 小数参数,值限制在最小值与最大值之间
    /// </summary>
    public class DecimalNumber : Args
    {
        private readonly double min, max;
        private double number;

        /// <summary>
        /// The decimal bounds are converted to double, so a bound such as 0.1m is stored only
        /// approximately.
        /// </summary>
        public DecimalNumber(decimal min, decimal max)
        {
            this.min = (double)min;
            this.max = (double)max;
        }

        public int DecimalPlaces;

        public double initialValue;

        public double value
        {
            get => number;
            set => number = Math.Clamp(value, min, max);
        }
    }

    /// <summary>
    /// 颜色参数(ARGB)
    /// </summary>
    public class ColorNumber : Args
    {
        /// <summary>
        /// No range check is applied; any int is taken as ARGB.
        /// </summary>
        public int Value;

        public int initialValue;
    }

    /// <summary>
    /// 选项:选中时生效的参数
    /// </summary>
    public class BooleanObject : Args
    {
        public Args[] args;

        public BooleanObject(string key, string name, Args[] args)
        {
            this.key = key;
            this.name = name;
            this.args = args;
        }
    }

    /// <summary>
    /// 单选参数,value 为所选选项的 key
    /// </summary>
    public class ChoiseArray : Args
    {
        public BooleanObject[] options;

        public int initialValue;

        /// <summary>
        /// value is not checked against the options; a value with no matching option key leaves
        /// Chosen null.
        /// </summary>
        public int value;

        public ChoiseArray(string key, string name, BooleanObject[] options)
        {
            this.key = key;
            this.name = name;
            this.options = options;
        }

        /// <summary>
        /// 当前选中的选项
        /// </summary>
        public BooleanObject Chosen => Array.Find(options, option => option.key == value.ToString());
    }

    /// <summary>
    /// 按 key 查找参数
    /// </summary>
    public static class ArgsLookup
    {
        /// <summary>
        /// 按 key 查找参数,也查找单选参数所选选项中的参数;找不到时返回 null
        /// </summary>
        public static T Get<T>(this IEnumerable<Args> lists, string key) where T : Args
        {
            // The search is depth-first in list order and the first hit wins. A matching key of
            // the wrong type does not stop the search. Nested lookup covers only the chosen
            // option, so parameters under unselected options are not found.
            foreach (Args arg in lists)
            {
                if (arg.key == key && arg is T found)
                    return found;
                if (arg is ChoiseArray choise && choise.Chosen?.args?.Get<T>(key) is T nested)
                    return nested;
            }
            return null;
        }
    }
}
