/// <summary>
/// Turns a decimal amount into words assembled from resolved text pieces. ConvertToWords splits the
/// integer part into three-digit groups from the right, spells each group through HundredsToWords
/// and follows it with that group's label, then spells any nonzero fraction separately and appends
/// it. AmountToWords wraps the conversion and returns the exception message in place of words when
/// it fails. AddWordsColumn writes that result into a new column of a table's first row.
/// </summary>
internal sealed class WordsConverter {
    public WordsConverter() {
    }
    /// <summary>
    /// Spells one group digit by digit from the right: place 1 is units, place 2 tens and place 3
    /// hundreds, and any further places are skipped. Each result wraps the words built so far, so
    /// higher places end up in front.
    /// </summary>
    private static string HundredsToWords(decimal value) {
        System.Collections.ArrayList digits = new System.Collections.ArrayList();
        string words;
        int digit, position;
        string text = System.Convert.ToString(value);
        words = string.Empty;
        // Index 0 is empty, so each digit value indexes its own entry directly; entries 1 to 9
        // follow.
        digits.Add(string.Empty);
        digits.Add(StringResolver.Get(-1292131781));
        digits.Add(StringResolver.Get(-1292131378));
        digits.Add(StringResolver.Get(-1292131372));
        digits.Add(StringResolver.Get(-1292131365));
        digits.Add(StringResolver.Get(-1292131345));
        digits.Add(StringResolver.Get(-1292131342));
        digits.Add(StringResolver.Get(-1292131335));
        digits.Add(StringResolver.Get(-1292131443));
        digits.Add(StringResolver.Get(-1292131425));
        digit = 0;
        int place = 1;
        for (position = text.Length; 0 < position; place++, position--) {
            digit = System.Convert.ToInt32(text.Substring(position - 1, 1));
            switch (place) {
            case 1:
                if (digit == 0) {
                    continue;
                }
                words = digits[digit]?.ToString() + StringResolver.Get(-1292827653) + words + StringResolver.Get(-1292827653);
                continue;
            case 2:
                // A tens digit of 1 together with either of two particular unit digits replaces
                // the words with a fixed resolved text. With any other unit digit, the unit words
                // are kept and a resolved suffix is appended instead.
                if (digit == 1 && text.Substring(position, 1).Equals(StringResolver.Get(-1292824272))) {
                    words = StringResolver.Get(-1292131410);
                    continue;
                }
                if (digit == 1 && text.Substring(position, 1).Equals(StringResolver.Get(-1292812448))) {
                    words = StringResolver.Get(-1292131408);
                    continue;
                }
                if (digit == 1) {
                    words = words.Trim() + StringResolver.Get(-1292131518);
                    continue;
                }
                if (digit == 0) {
                    continue;
                }
                words = digits[digit]?.ToString() + StringResolver.Get(-1292131497) + words + StringResolver.Get(-1292827653);
                continue;
            case 3:
                break;
            default:
                continue;
            }
            if (digit == 1) {
                words = StringResolver.Get(-1292131495) + words + StringResolver.Get(-1292827653);
            } else {
                words = digits[digit]?.ToString() + StringResolver.Get(-1292131480) + words + StringResolver.Get(-1292827653);
            }
        }
        return words.Trim();
    }
    private static string ConvertToWords(decimal value) {
        string text;
        System.Collections.ArrayList groups = new System.Collections.ArrayList();
        string words, fraction;
        int groupIndex, remaining, groupValue;
        int groupCount = 0;
        text = string.Empty;
        fraction = string.Empty;
        words = string.Empty;
        int separatorIndex, counter;
        string fractionWords = string.Empty;
        groupIndex = 0;
        remaining = 0;
        groupValue = 0;
        groups.Add(string.Empty);
        groups.Add(StringResolver.Get(-1292131462));
        groups.Add(StringResolver.Get(-1292131583));
        groups.Add(StringResolver.Get(-1292131564));
        groups.Add(StringResolver.Get(-1292131559));
        text = value.ToString(StringResolver.Get(-1292774872));
        // The fraction is split off only when the current culture's decimal separator appears
        // after the first character, and its digits are kept without the separator.
        separatorIndex = text.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        if (separatorIndex > 0) {
            fraction = text.Substring(separatorIndex, text.Length - separatorIndex);
            fraction = fraction.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, string.Empty);
            text = text.Substring(0, separatorIndex);
        }
        // There is one group per three digits, plus one for a partial leading group. Seven digits
        // give 2 + 1 = 3 groups, read as 567, 234 and then 1 for the value 1234567.
        groupCount = text.Length / 3;
        if (text.Length % 3 == 1 || text.Length % 3 == 2) {
            groupCount++;
        }
        groupIndex = 1;
        remaining = text.Length;
        for (counter = groupCount; counter > 0; counter--) {
            if (remaining - 3 <= 0) {
                groupValue = System.Convert.ToInt32(text.Substring(0, remaining));
            } else {
                groupValue = System.Convert.ToInt32(text.Substring(remaining - 3, 3));
            }
            // A second group of exactly 1 puts a fixed resolved word before its label in place of
            // the spelled group. A group of 0 adds nothing, label included. The label list holds
            // five entries, so a sixth group throws, and AmountToWords returns that exception's
            // message.
            if (groupIndex == 2 && groupValue == 1) {
                words = StringResolver.Get(-1292772205) + groups[groupIndex - 1]?.ToString() + StringResolver.Get(-1292827653) + words;
            } else if (groupValue != 0) {
                words = HundredsToWords(groupValue) + StringResolver.Get(-1292827653) + groups[groupIndex - 1]?.ToString() + StringResolver.Get(-1292827653) + words;
            }
            groupIndex++;
            remaining -= 3;
        }
        // A fraction is spelled only when its integer value is above zero. Because HundredsToWords
        // reads three places, only the fraction's last three digits are spelled.
        if (!fraction.Trim().Equals(string.Empty) && System.Convert.ToInt32(fraction) > 0) {
            fractionWords = StringResolver.Get(-1292827653) + HundredsToWords(System.Convert.ToInt32(fraction)) + StringResolver.Get(-1292131541);
        }
        words = words.Trim() + StringResolver.Get(-1292131522) + fractionWords;
        return words.Trim();
    }
    public static string AmountToWords(decimal amount) {
        string words = string.Empty;
        try {
            words = ConvertToWords(amount);
        } catch (System.Exception ex) {
            words = ex.Message;
        }
        return words;
    }
    public static void AddWordsColumn(System.Data.DataTable table, string amountColumn) {
        if (table == null) {
            return;
        }
        table.Columns.Add(StringResolver.Get(-1292132160));
        if (table.Rows.Count == 0) {
            return;
        }
        // Only the first row gets a value, and the other rows leave the new column empty. An empty
        // table still gets the column, with no value in it.
        table.Rows[0][StringResolver.Get(-1292132160)] = AmountToWords(System.Convert.ToDecimal(table.Rows[0][amountColumn]));
    }
}
