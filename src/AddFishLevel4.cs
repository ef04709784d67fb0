/// <summary>
/// Fish spawner on "AddFish" for levels 7-8 (fish kinds 1-2 and the two groups); its values
/// are set in the inspector.
/// </summary>
public class AddFishLevel4 : AddFishLevel {
}
