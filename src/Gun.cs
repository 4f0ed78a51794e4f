
/// <summary>
/// A gun and its stats, as MainGame.InitializeGuns sets them. NumberOfBulletsFired counts the
/// rounds fired from the current clip.
/// </summary>
public class Gun
{
	public GunType Type { get; set; }
	public string GunName { get; set; }
	public float Speed { get; set; }
	public bool IsLocked { get; set; }
	public int Price { get; set; }
	public int ClipSize { get; set; }
	public int Damage { get; set; }
	public int RecoileStabilty { get; set; }
	public int Accuracy { get; set; }
	public float Range { get; set; }
	public float ReloadSpeed { get; set; }
	public int NumberOfBulletsFired { get; set; }
}
