using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimObjectOPC.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTitleAndMenu()
        {
            Form1 form = new Form1();

            Assert.Same(form, Program.f1);
            Assert.Equal("Работы по программированию пром.контроллеров с интерфейсом Opc UA - 20240101 v2.7.1.1", form.Text);
            Assert.Equal(new[] { "Настройка", "OnLine", "OffLine", "Работы", "Задание", "?", "Сброс" },
                form.msMainMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(17, ((ToolStripMenuItem)form.msMainMenu.Items[3]).DropDownItems.Count);
        }
    }
}
