/// <summary>How a document's save marks the stock postings of a line it takes back (HandlerHostForm).</summary>
internal enum PostingFlag
{
    Reversed
}
