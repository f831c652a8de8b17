    /*
     * Formats an integer as a decimal string by moving the decimal point shift places to the left.
     * Trailing zeros of the fraction are dropped, and so is the point when nothing follows it. A
     * single static StringBuilder is reused across calls and emptied at the start of each one.
     */
    using System.Xml.Serialization;
    
    using System.Text;
    
    namespace CALTAVIA
    {
        public static class DecimalShift
        {
            private static readonly StringBuilder buffer;
            static DecimalShift()
            {
                buffer = new StringBuilder(16);
            }

            /// <summary>
            /// 右移，生成真正的数
            /// </summary>
            public static string RightShift(int value,int shift)
            {
                
                //考虑到性能情况下进行的区分
                if (value == 0||shift==0)
                {
                    return value.ToString();
                }
                
                buffer.Length = 0;
                
                // The sign is written first and the digits are then handled as positive, so -25
                // with shift 1 becomes "-2.5".
                bool isNegative = value < 0;
                if (isNegative)
                {
                    value = -value;
                    buffer.Append('-');
                }
                
                //convert to string.
                var srcDigit = value.ToString();
                var srcDigitLength = srcDigit.Length;
                
                //supply '0' as left padding.
                var rightOffset = shift - srcDigitLength;
                // A non-negative rightOffset means the number has no more digits than shift, so
                // all of it is fraction. Value 5 with shift 3 writes "0.", then two zeros, then
                // "5".
                var rightPadding = rightOffset >= 0;
                if (rightPadding)
                {
                    buffer.Append("0.");
                    if (rightOffset != 0)
                    {
                        buffer.Append('0', rightOffset);
                    }
                }
                
                //remove last '0's
                var dstLength = srcDigitLength;
                // Counts the digits that remain after trailing zeros are dropped. The value is
                // non-zero here, so at least one digit stays; for 1250 the count is 3.
                for (var i = srcDigitLength - 1; i >= 0 && srcDigit[i] == '0'; --i)
                {
                    --dstLength;
                }
                
                //copy remaining digits
                rightOffset = -rightOffset;
                // At this point rightOffset is the count of integer digits. For 1250 with shift 2,
                // it writes "12", adds a point because 2 < 3, and the tail then adds "5". 1200
                // gives just "12".
                if (!rightPadding)
                {
                    buffer.Append(srcDigit, 0, rightOffset);
                    if (rightOffset < dstLength)
                    {
                        buffer.Append('.');
                    }
                }
                else
                {
                    rightOffset = 0;
                }
                
                if (dstLength > rightOffset)
                {
                    buffer.Append(srcDigit, rightOffset, dstLength - rightOffset);
                }
                
                return buffer.ToString();
            }
        }
    }
