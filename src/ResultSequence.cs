using UnityEngine;

/// <summary>
/// The result screen of a match, shown until it is released.
/// </summary>
public class ResultSequence
{
    private readonly GameObject m_panel;

    public ResultSequence()
    {
        m_panel = UIWidgetFactory.Instance.CreateResultPanel();
    }

    public void Release()
    {
        Object.Destroy(m_panel);
    }
}
