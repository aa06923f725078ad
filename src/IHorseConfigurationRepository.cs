/// <summary>
/// Horse configurations by ID.
/// </summary>
public interface IHorseConfigurationRepository {
    HorseConfiguration Get(string id);
    HorseConfiguration[] GetAll();
}
