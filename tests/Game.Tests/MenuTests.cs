using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void J1_Passcode_wrong_code_leaves_the_scene()
    {
        Scenes.Begin("PASSCODE");
        InputField field = Scenes.Make<InputField>("Passcode");
        PASSCODE passcode = field.gameObject.AddComponent<PASSCODE>();
        Host.Frame();
        foreach (string typed in new[] { "", "wrong", "<PASSCODE>" })
        {
            field.text = typed;
            passcode.CheckPassword();
            Host.Frame();
            Assert.Equal("PASSCODE", Scenes.Name);
        }
    }
}
