/*
 * Wraps a modal SimpleInputDialog. Each Show overload builds one with the prompt text, seeds
 * inputMessage, blocks on ShowDialog, returns inputMessage as it stands once the dialog closes,
 * and then disposes the form.
 */
using System.Windows.Forms;

public class InputDialogBox
{
    public static string Show(string text)
    {
        using (SimpleInputDialog f = new SimpleInputDialog(text))
        {
            f.inputMessage = "";
            f.ShowDialog();

            return f.inputMessage;
        }
    }
    public static string Show(string text, string inputText)
    {
        using (SimpleInputDialog f = new SimpleInputDialog(text))
        {
            f.inputMessage = inputText;
            f.ShowDialog();
            return f.inputMessage;
        }
    }
    public static string Show(string text, string inputText, string caption)
    {
        using (SimpleInputDialog f = new SimpleInputDialog(text))
        {

            // The caption goes on the form's title bar before the dialog opens.
            f.Text = caption;
            f.inputMessage = inputText;
            f.ShowDialog();
            return f.inputMessage;
        }
    }
}
