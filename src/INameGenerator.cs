/// <summary>
/// Gives horse names.
/// </summary>
public interface INameGenerator {
}
