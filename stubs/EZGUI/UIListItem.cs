// Stand-in for EZ GUI's IUIListObject and UIListItem: a row of a UIScrollList, selected when tapped.
public interface IUIListObject
{
	int Index { get; set; }
	void GotFocus();
}

public class UIListItem : AutoSpriteControlBase, IUIListObject
{
	public UIScrollList list;

	public int Index { get; set; }

	public void GotFocus()
	{
		if (list)
			list.Select(this);
	}

	public override void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO.INPUT_EVENT result = RunDelegates(evt);
		if (!controlIsEnabled)
			return;
		if (result == POINTER_INFO.INPUT_EVENT.TAP && list)
			list.Select(this);
		InvokeOn(result);
	}
}
