/// <summary>Told when a dialog closes.</summary>
public interface HoiThoaiInterface {
	void HoiThoai_Finish();
}
