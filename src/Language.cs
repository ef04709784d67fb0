/// <summary>
/// The interface languages in the saved "Language" index order (ScrollItem, iconFlags).
/// </summary>
public enum Language {
	ChineseSimplified,
	Danish,
	Dutch,
	English,
	French,
	German,
	Hindi,
	Indonesian,
	Italian,
	Japanese,
	Korean,
	Malay,
	Norwegian,
	Portuguese,
	Russian,
	Spanish,
	Thai,
	Turkish,
	Vietnamese
}
