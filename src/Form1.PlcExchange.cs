/*
 * Connects the form to a PLC through the OPC UA client in MyClient, routing every read, write and
 * UI call to whichever of seven Work objects NumberCurrentWork selects (1 to 7). On each timer
 * tick, the selected Work's output address array is turned into NodeIds and read in one batch. The
 * resulting values are handed to that Work's SwitchDataPLC. SaveData writes caller-supplied
 * node/value pairs back through the same client. Both paths share one failure policy: a lost
 * connection or any exception calls StopOnline and then shows a message box. Init, EnableButton
 * and DisableButton only forward to the selected Work, and they do nothing when NumberCurrentWork
 * lies outside 1 to 7.
 */
using Opc.Ua;
using OpcUaHelper;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimObjectOPC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Timer handler that polls the PLC. It is async void, so the try block below is what keeps
        /// errors, including those raised after an await, from escaping the handler.
        /// </summary>
        private async void timerReadPLC_Tick(object sender, EventArgs e)//РАБОТА С ЧТЕНИЕМ ИЗ ОПС
        {
            // The list is created empty on every tick, so addresses never pile up between ticks,
            // and its order is the order of the address array it is filled from.
            List<NodeId> ListNodeIds = new List<NodeId>(); // создаем список адресов нодов

            try // отлавливаем ошибку
            {             
                // This is checked before any NodeId is built, so a dropped session goes straight
                // to the else branch without a read being attempted.
                if (MyClient.Connected) // проверяем соединение
                {
                    // Each case differs only in which address array and which Work object it uses.
                    // A value outside 1 to 7 matches no case, so the tick reads nothing and shows
                    // no message.
                    switch (NumberCurrentWork)
                    {
                        case 1:
                            {
                                // Example: with three addresses in Work1OutAddress, ListNodeIds
                                // gets three NodeIds at indexes 0 to 2, in the same order as the
                                // array.
                                for (int i = 0; i < Work1OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work1OutAddress[i]));
                                }

                                // AsynReadData chooses between awaiting ReadNodesAsync, which
                                // frees the UI thread during the read, and the blocking ReadNodes,
                                // which holds the UI thread until the server answers. Both results
                                // go to the same SwitchDataPLC call.
                                if (AsynReadData)
                                {
                                    this.Work1.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work1.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        case 2:
                            {
                                for (int i = 0; i < Work2OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work2OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work2.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work2.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        case 3:
                            {
                                for (int i = 0; i < Work3OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work3OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work3.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work3.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                            case 4:
                            {
                                for (int i = 0; i < Work4OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work4OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work4.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work4.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        case 5:
                            {
                                for (int i = 0; i < Work5OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work5OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work5.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work5.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        case 6:
                            {
                                for (int i = 0; i < Work6OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work6OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work6.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work6.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        case 7:
                            {
                                for (int i = 0; i < Work7OutAddress.Length; i++) // заполняем этот список из адресов массива WorkOutAddress
                                {
                                    ListNodeIds.Add(new NodeId(Work7OutAddress[i]));
                                }

                                if (AsynReadData)
                                {
                                    this.Work7.SwitchDataPLC(await MyClient.ReadNodesAsync(ListNodeIds.ToArray()));
                                }
                                else
                                {
                                    this.Work7.SwitchDataPLC(MyClient.ReadNodes(ListNodeIds.ToArray()));
                                }
                                break;
                            }
                        
                    }
                }
                else
                {
                    // StopOnline runs before the modal message box, so whatever it shuts down is
                    // already done while the dialog waits for the user.
                    StopOnline();
                    MessageBox.Show("Чтение невозможно! ОТСУТСТВУЕТ соединение! Проверьте URL(Opc UA Server:) сервера, включая порт, а так же физически сеть");
                }
            }
            catch (Exception ex)
            {
                // Any exception from building NodeIds, from either read or from SwitchDataPLC ends
                // here and takes the same StopOnline path as a lost connection. ex.ToString() puts
                // the full exception text, including the stack trace, into the dialog.
                StopOnline();
                MessageBox.Show("Ошибка соединения! " + ex.ToString());
            }
        }
        /// <summary>
        /// Writes values to PLC nodes in a single call. The two arrays are paired by index, so
        /// element i of mValueSave goes to the node named by element i of mNodeIdSave, and both
        /// arrays are meant to have the same length.
        /// </summary>
        public void SaveData(string[] mNodeIdSave, object[] mValueSave)//передаем массив строк({"ns=4;s=|var|CP225.Application.ControlCommand.nCommand", "Address"}) и значений ({2, 300})
        {
            try
            {
                if (MyClient.Connected)
                {
                    // A write is attempted only once a Work has been selected. With
                    // NumberCurrentWork at 0 or below and a live connection, the method returns
                    // without writing and without any message.
                    if (NumberCurrentWork >= 1)
                    {
                        // WriteNodes reports a failed write by returning false. That case is
                        // handled like a lost connection, while thrown exceptions fall through to
                        // the catch below.
                        if (!MyClient.WriteNodes(mNodeIdSave, mValueSave)) // если запись ОТМЕНЕНА
                        {
                            StopOnline();
                            MessageBox.Show("Не смогли записать переменную. Возмажно не определена входная переменная, возможна потеря связи");
                        }
                    }
                }
                else
                {
                    // Same policy as the read path: stop first, then tell the user to check the
                    // server URL, port and network.
                    StopOnline();
                    MessageBox.Show("Запись невозможна! ОТСУТСТВУЕТ соединение! Проверьте URL(Opc UA Server:) сервера, включая порт, а так же физически сеть");
                }
            }
            catch (Exception ex)
            {
                StopOnline();
                MessageBox.Show("Ошибка соединения! " + ex.ToString());
            }
            
        }
        /// <summary>
        /// Passes withSave unchanged to the selected Work's InitLW. A NumberCurrentWork outside 1
        /// to 7 initialises nothing.
        /// </summary>
        private void Init(bool withSave)
        {
            switch (NumberCurrentWork)
            {
                case 1:
                    this.Work1.InitLW(withSave);
                    break;
                case 2:
                    this.Work2.InitLW(withSave);
                    break;
                case 3:
                    this.Work3.InitLW(withSave);
                    break;
                case 4:
                    this.Work4.InitLW(withSave);
                    break;
                case 5:
                    this.Work5.InitLW(withSave);
                    break;
                case 6:
                    this.Work6.InitLW(withSave);
                    break;
                case 7:
                    this.Work7.InitLW(withSave);
                    break;
            }
        }
        /// <summary>
        /// Forwards to the selected Work's EnableButton. For a NumberCurrentWork outside 1 to 7, no
        /// Work is touched.
        /// </summary>
        private void EnableButton()//блокировка кнопки подключения
        {
            switch (NumberCurrentWork)
            {
                case 1:
                    this.Work1.EnableButton();
                    break;
                case 2:
                    this.Work2.EnableButton();
                    break;
                case 3:
                    this.Work3.EnableButton();
                    break;
                case 4:
                    this.Work4.EnableButton();
                    break;
                case 5:
                    this.Work5.EnableButton();
                    break;
                case 6:
                    this.Work6.EnableButton();
                    break;
                case 7:
                    this.Work7.EnableButton();
                    break;
            }
        }
        /// <summary>
        /// Counterpart of EnableButton, dispatched through the same NumberCurrentWork switch. When
        /// a Work is added, this switch, the one in EnableButton, the one in Init and the one in
        /// the timer handler all need the same new case.
        /// </summary>
        private void DisableButton()
        {
            switch (NumberCurrentWork)
            {
                case 1:
                    this.Work1.DisableButton();
                    break;
                case 2:
                    this.Work2.DisableButton();
                    break;
                case 3:
                    this.Work3.DisableButton();
                    break;
                case 4:
                    this.Work4.DisableButton();
                    break;
                case 5:
                    this.Work5.DisableButton();
                    break;
                case 6:
                    this.Work6.DisableButton();
                    break;
                case 7:
                    this.Work7.DisableButton();
                    break;
            }
        }
    }
}
