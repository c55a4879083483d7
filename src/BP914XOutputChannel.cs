using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ivi.DCPwr;

namespace FenveRex.BP914X
{
    /// <summary>
    /// An output of the BK Precision Model 9140, 9141, 9142, 9240, 9241, and 9242 programmable power supply, as the IviDCPwr class interface sees it.
    /// </summary>
    public sealed class BP914XOutputChannel : IIviDCPwrOutput
    {
        private readonly BP914X _driver;
        private readonly Channel _channel;
        private readonly bool _selectsChannel;

        internal BP914XOutputChannel(BP914X driver, Channel channel, bool selectsChannel)
        {
            _driver = driver;
            _channel = channel;
            _selectsChannel = selectsChannel;
        }

        /// <summary>
        /// Gets the name of the output: CH1, CH2 or CH3.
        /// </summary>
        public string Name
        {
            get
            {
                return _channel.ToString();
            }
        }

        /// <summary>
        /// Gets/Sets whether the output is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    return _driver.Output.Enabled;
                }
            }
            set
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    _driver.Output.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the output's voltage level.
        /// </summary>
        public double VoltageLevel
        {
            get
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    return _driver.Output.Voltage.Level;
                }
            }
            set
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    _driver.Output.Voltage.Level = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the output's current limit.
        /// </summary>
        public double CurrentLimit
        {
            get
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    return _driver.Output.Current.Level;
                }
            }
            set
            {
                using (_driver.AcquireLock() as IDisposable)
                {
                    Select();
                    _driver.Output.Current.Level = value;
                }
            }
        }

        // The 9140 family works on the selected channel; the 9240 family has one output and no selection.
        private void Select()
        {
            if (_selectsChannel)
                _driver.Instrument.SelectedChannel = _channel;
        }
    }

    /// <summary>
    /// The outputs of the programmable power supply, by name: CH1, CH2 and CH3 on the 9140 family, CH1 on the 9240 family.
    /// </summary>
    internal sealed class BP914XOutputChannelCollection : KeyedCollection<string, BP914XOutputChannel>, IIviDCPwrOutputCollection
    {
        internal BP914XOutputChannelCollection(BP914X driver, bool singleOutput)
        {
            Add(new BP914XOutputChannel(driver, Channel.CH1, !singleOutput));
            if (!singleOutput)
            {
                Add(new BP914XOutputChannel(driver, Channel.CH2, true));
                Add(new BP914XOutputChannel(driver, Channel.CH3, true));
            }
        }

        IIviDCPwrOutput IIviDCPwrOutputCollection.this[string name]
        {
            get
            {
                return this[name];
            }
        }

        IEnumerator<IIviDCPwrOutput> IEnumerable<IIviDCPwrOutput>.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override string GetKeyForItem(BP914XOutputChannel item)
        {
            return item.Name;
        }
    }
}
