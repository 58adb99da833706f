/*
 * Attribute that marks a property for display in an inspector, carrying its category, tooltip,
 * toggle dependency, data provider, numeric bounds and formatting flags.
 */
using System;

namespace DalviVan
{
	public class ShowPropertyInInspectorAttribute : Attribute
	{
		/// <summary>
		/// The numeric bounds start at the type extremes, which the range checks below treat as
		/// meaning no bound.
		/// </summary>
		public ShowPropertyInInspectorAttribute()
		{
			//(?)  имя категории
			this.Category = "Default";
			this.MinInt = Int32.MinValue;
			this.MaxInt = Int32.MaxValue;
			this.MinFloat = Single.NegativeInfinity;
			this.MaxFloat = Single.PositiveInfinity;
		}

		//(?)  имя категории
		public string Category
		{
			get;
			set;
		}

		//(?)  всплывающая подсказка
		public string Description
		{
			get;
			set;
		}

		//(?)  имя переключателя
		public string ToggleProperty
		{
			get;
			set;
		}

		//(?)  значение переключателя
		public System.Object TogglePropertyValue
		{
			get;
			set;
		}

		//(?)  "тупое бревно и отказывается принимать новые знания... к тому же только читать" :)
		public bool IsReadOnly
		{
			get;
			set;
		}

		public Type DataProviderType
		{
			get;
			set;
		}

		public string DataProviderInitProperty
		{
			get;
			set;
		}

		public bool DataAsFlags
		{
			get;
			set;
		}

		public int MinInt
		{
			get;
			set;
		}

		public int MaxInt
		{
			get;
			set;
		}

		public Single MinFloat
		{
			get;
			set;
		}

		public Single MaxFloat
		{
			get;
			set;
		}

		public bool IsMask
		{
			get;
			set;
		}

		public bool IsTime
		{
			get;
			set;
		}

		public bool IsDate
		{
			get;
			set;
		}

		public bool IsIntRangeAvailable
		{
			get
			{
				// True only when both bounds were set: setting MinInt = 0 alone leaves MaxInt at
				// Int32.MaxValue, so this stays false.
				return MinInt != Int32.MinValue && MaxInt != Int32.MaxValue;
			}
		}

		public bool IsFloatRangeAvailable
		{
			get
			{
				// The same rule applies to floats, with the infinities marking unset bounds.
				return MinFloat != Single.NegativeInfinity && MaxFloat != Single.PositiveInfinity;
			}
		}
	}
}
