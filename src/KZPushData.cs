/*
 * Opens the push-data dialog and answers its LoadPushList requests. The request's ID picks the
 * source event: "1" raises LoadItemList, "2" LoadItemClsList and "3" LoadItemBrandList. Each
 * result is copied into one List<KPushArchive>, the shared base of the three element types. An
 * unknown ID or a missing handler sets e.Cancel and returns an empty list.
 */
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.BO;
using System.Windows.Forms;

namespace JALVINO.GarnoNix
{
    public class KZPushData
    {
        public event KZFunc<KZEventArgs, List<KPushItem>> LoadItemList = null;
        public event KZFunc<KZEventArgs, List<KPushItemCls>> LoadItemClsList = null;
        public event KZFunc<KZEventArgs, List<KPushItemBrand>> LoadItemBrandList = null;

        public void ShowDialog()
        {
            using (UI.FrmPushItemData frmPush = new UI.FrmPushItemData())
            {
                frmPush.LoadPushList += new UI.FrmBase.FormFunc<List<KPushArchive>>(frmPush_LoadPushList);
                frmPush.ShowDialog();
            }
        }

        /// <summary>
        /// A handler that returns null yields an empty list without setting Cancel. Only a missing
        /// handler or an unknown ID cancels.
        /// </summary>
        private List<KPushArchive> frmPush_LoadPushList(KZEventArgs e)
        {
            List<KPushArchive> list = new List<KPushArchive>();
            switch (e.ID)
            {
                case "1":
                    {
                        if (LoadItemList != null)
                        {
                            List<KPushItem> itemList = LoadItemList.Invoke(e);
                            if (itemList != null)
                            {
                                // Copied element by element because List<KPushItem> cannot be used
                                // as List<KPushArchive>.
                                itemList.ForEach(t => list.Add(t));
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    }
                case "2":
                    {
                        if (LoadItemClsList != null)
                        {
                            List<KPushItemCls> clsList = LoadItemClsList.Invoke(e);
                            if (clsList != null)
                            {
                                clsList.ForEach(c => list.Add(c));
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    }
                case "3":
                    {
                        if (LoadItemBrandList != null)
                        {
                            List<KPushItemBrand> brandList = LoadItemBrandList.Invoke(e);
                            if (brandList != null)
                            {
                                brandList.ForEach(b => list.Add(b));
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    }
                default:
                    e.Cancel = true;
                    break;
            }
            return list;
        }

        /// <summary>
        /// Declared inside the class, so code outside refers to it as KZPushData.KZFunc.
        /// </summary>
        public delegate TResult KZFunc<T, TResult>(T e);
    }
}
