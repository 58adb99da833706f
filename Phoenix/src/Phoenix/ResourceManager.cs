/*
 * Holds the player's currency balances and the bills charged against them. Bill carries one amount
 * per currency. AddResource clamps positive amounts to the game's limit, writes the bank, then
 * raises a change event. RemoveResource checks the balance and then calls AddResource with the
 * amount negated. CheckResources and ValidateBill only test whether a cost can be paid.
 * ProcessBill settles each currency through AddResource or RemoveResource, while
 * SetResourcesFromServer writes the bank directly.
 */
using DalviVan;
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// Amounts per currency, applied together by ProcessBill.
    /// </summary>
    public class Bill
    {
        /// <summary>
        /// Plain amounts with no range checks; ProcessBill applies only those above 0, so a zero or
        /// negative cost is skipped.
        /// </summary>
        public int CostHard { get; set; }
        public int CostSoft1 { get; set; }
        public int CostSoft2 { get; set; }
        public int CostSoft3 { get; set; }
        public int CostSoft4 { get; set; }

        public Bill(int cost_hard, int cost_soft1, int cost_soft2, int cost_soft3, int cost_soft4)
        {
            CostHard = cost_hard;
            CostSoft1 = cost_soft1;
            CostSoft2 = cost_soft2;
            CostSoft3 = cost_soft3;
            CostSoft4 = cost_soft4;
        }

        /// <summary>
        /// Leaves every cost at 0, so ProcessBill does nothing with it until the properties are
        /// set.
        /// </summary>
        public Bill()
        {

        }
    }

    /// <summary>
    /// Keeps the player's currency balances, clamping additions to the game limit and refusing
    /// removals beyond the balance.
    /// </summary>
    public class ResourceManager
    {
        /// <summary>
        /// Owner of the Bank that every method reads and writes; its Game supplies the per-currency
        /// limits and the change event.
        /// </summary>
        private Player m_Player;

        //add resource and notify of transaction
        public bool AddResource(CurrencyType type, int amount, TransactionType transaction = TransactionType.NotDefined, bool notifyChange = true)
        {
            //check if not overlimit
            if (amount > 0)
            {
                // Only gains are clamped; a negative amount skips this block, which is how
                // RemoveResource subtracts. With a limit of 1000, a balance of 950 and an amount
                // of 100, the amount becomes 50.
                int resourceLimit = m_Player.Game.ResourceLimit(type);
                // Max(0, ...) stops a balance already over the limit from producing a negative
                // gain; the amount becomes 0, and the event still fires.
                amount = Mathf.Clamp(amount, 0, Mathf.Max(0, resourceLimit - GetResource(type)));
            }
            
            switch (type)
            {
                case CurrencyType.Hard1:
                    m_Player.Bank.HardCurrency += amount;
                    break;
                case CurrencyType.Soft1:
                    m_Player.Bank.SoftCurrency1 += amount;
                    break;
                case CurrencyType.Soft2:
                    m_Player.Bank.SoftCurrency2 += amount;
                    break;
                case CurrencyType.Soft3:
                    m_Player.Bank.SoftCurrency3 += amount;
                    break;
                case CurrencyType.Soft4:
                    m_Player.Bank.SoftCurrency4 += amount;
                    break;
                // An unknown currency changes nothing, sends no notification and returns false.
                default: return false;
            }

            // Listeners get the clamped amount, which is negative for removals and can be 0.
            if (notifyChange)
            {
                m_Player.Game.InvokeResourceStateChanged(type, amount, transaction);
            }

            return true;
        }

        //remove resource and notify of transaction
        public bool RemoveResource(CurrencyType type, int amount, TransactionType transaction = TransactionType.NotDefined, bool notifyChange = true)
        {
            // The whole amount or nothing: a removal is never partial.
            if (amount > GetResource(type)) return false;

            // Balance 30, remove 30: AddResource(-30) sets the balance to 0. For an unknown type,
            // GetResource gives -1, so the check above fails for any amount of 0 or more.
            return AddResource(type, -amount, transaction, notifyChange);
        }

        public bool IsResourceAtMax(CurrencyType type)
        {
            bool result = false;
            int resourceLimit = m_Player.Game.ResourceLimit(type);

            // Only an exact match counts as full; a balance above the limit, such as one set by
            // SetResourcesFromServer, returns false.
            if (GetResource(type) == resourceLimit)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The hard-currency cost is always compared, while soft costs of 0 are skipped; a negative
        /// soft cost passes.
        /// </summary>
        public bool CheckResources(int hc, int sc1 = 0, int sc2 = 0, int sc3 = 0, int sc4 = 0)
        {
            // With SoftCurrency1 at 150, CheckResources(0, 200) fails, while CheckResources(0, 0)
            // passes as long as HardCurrency is not negative.
            if (hc <= m_Player.Bank.HardCurrency &&
                (sc1 == 0 || sc1 <= m_Player.Bank.SoftCurrency1) &&
                (sc2 == 0 || sc2 <= m_Player.Bank.SoftCurrency2) &&
                (sc3 == 0 || sc3 <= m_Player.Bank.SoftCurrency3) &&
                (sc4 == 0 || sc4 <= m_Player.Bank.SoftCurrency4))
            {
                return true;
            }

            return false;
        }

        public bool ValidateBill(Bill bill)
        {
            // Hard cost goes first, matching CheckResources' parameter order.
            return CheckResources(bill.CostHard, bill.CostSoft1, bill.CostSoft2, bill.CostSoft3, bill.CostSoft4);
        }

        /// <summary>
        /// Note that invert defaults to true, which adds the bill to the balance; pass false to
        /// charge it. Each currency is settled on its own with no rollback, so a failed removal
        /// doesn't undo the others.
        /// </summary>
        public void ProcessBill(Bill bill, bool invert = true, TransactionType transactionType = TransactionType.NotDefined, bool notify = true)
        {
            // The bool results of AddResource and RemoveResource are dropped, so a removal refused
            // for lack of funds goes unreported. ValidateBill checks all five costs at once.
            if (bill.CostHard > 0)
            {
                if (invert)
                {
                    AddResource(CurrencyType.Hard1, bill.CostHard, transactionType, notify);
                }
                else
                {
                    RemoveResource(CurrencyType.Hard1, bill.CostHard, transactionType, notify);
                }
            }
            if (bill.CostSoft1 > 0)
            {
                if (invert)
                {
                    AddResource(CurrencyType.Soft1, bill.CostSoft1, transactionType, notify);
                }
                else
                {
                    RemoveResource(CurrencyType.Soft1, bill.CostSoft1, transactionType, notify);
                }
            }
            if (bill.CostSoft2 > 0)
            {
                if (invert)
                {
                    AddResource(CurrencyType.Soft2, bill.CostSoft2, transactionType, notify);
                }
                else
                {
                    RemoveResource(CurrencyType.Soft2, bill.CostSoft2, transactionType, notify);
                }
            }
            if (bill.CostSoft3 > 0)
            {
                if (invert)
                {
                    AddResource(CurrencyType.Soft3, bill.CostSoft3, transactionType, notify);
                }
                else
                {
                    RemoveResource(CurrencyType.Soft3, bill.CostSoft3, transactionType, notify);
                }
            }
            if (bill.CostSoft4 > 0)
            {
                if (invert)
                {
                    AddResource(CurrencyType.Soft4, bill.CostSoft4, transactionType, notify);
                }
                else
                {
                    RemoveResource(CurrencyType.Soft4, bill.CostSoft4, transactionType, notify);
                }
            }
        }

        public ResourceManager(Player player)
        {
            m_Player = player;
            // A player with no bank gets an empty one here, so GetResource and AddResource have a
            // bank to read on a fresh player.
            if (m_Player.Bank == null)
            {
                m_Player.Bank = new ResourcesBank();
            }
        }

        public int GetResource(CurrencyType type)
        {
            switch (type)
            {
                case CurrencyType.Hard1: return m_Player.Bank.HardCurrency;
                case CurrencyType.Soft1: return m_Player.Bank.SoftCurrency1;
                case CurrencyType.Soft2: return m_Player.Bank.SoftCurrency2;
                case CurrencyType.Soft3: return m_Player.Bank.SoftCurrency3;
                case CurrencyType.Soft4: return m_Player.Bank.SoftCurrency4;
                // -1 marks an unknown currency type.
                default: return -1;
            }
        }

        /// <summary>
        /// Hard currency comes last here, unlike Bill and CheckResources, where it comes first.
        /// </summary>
        internal void SetResourcesFromServer(int softCurrency1, int softCurrency2, int softCurrency3, int softCurrency4, int hardCurrency)
        {
            // A missing player or bank leaves everything unchanged.
            if (m_Player == null || m_Player.Bank == null)
            {
                return;
            }

            // Direct assignment: no limit clamp and no InvokeResourceStateChanged, so listeners
            // are not told of these values.
            m_Player.Bank.SoftCurrency1 = softCurrency1;
            m_Player.Bank.SoftCurrency2 = softCurrency2;
            m_Player.Bank.SoftCurrency3 = softCurrency3;
            m_Player.Bank.SoftCurrency4 = softCurrency4;
            m_Player.Bank.HardCurrency = hardCurrency;
        }
    }
}
