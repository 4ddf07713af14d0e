/*
 * Authenticates a login by building a parameterized user query with workplace, password and user
 * parameters, running it as a scalar request, and turning the returned XML into a result code and
 * message.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

internal sealed class QueryRunner
{
    /// <summary>Авторизация</summary>
    /// <param name="login">Логин</param>
    /// <param name="password">Пароль</param>
    /// <param name="workplaceid">Код рабочего места</param>
    /// <param name="message">Сообщение об ошибке</param>
    public int TryRunQuery(string login, string password, string workplaceid, out string message)
    {
        LoginValidator Обработчик = new LoginValidator();

        // Matches the user by code and accepts a stored password that is empty or equal to the
        // given one.
        RequestBuilder Запрос = new RequestBuilder(@"ВЫБРАТЬ Пользователи.Код,
                                                     |Пользователи.НеВерныйПарольСчетчик
                                                     |ИЗ Справочник.Пользователи КАК Пользователи
                                                     |ГДЕ Пользователи.Код = &Пользователь И
                                                     |(Пользователи.Пароль = """" ИЛИ Пользователи.Пароль = &Пароль)");

        Запрос.УстановитьРабочееМесто(workplaceid);
        Запрос.УстановитьПараметр("Пароль", password);
        Запрос.УстановитьПараметр("Пользователь", string.Empty, "Строка", StringResolver.Resolve(-1292891362), login);
        string xml = string.Empty;
        int resultAuth = Обработчик.выполнитьСкалярныйЗапрос(Запрос.получитьЗапрос(), "НачалоСеанса", out xml);
        // A nonzero code means the request failed, so the raw output becomes the message.
        if (resultAuth != 0) message = xml;
        else
        {
            // On success the parser replaces resultAuth with the parsed outcome.
            ResultParser.разобрать(xml, out resultAuth, out message);
        }
        // Runs on both paths before returning.
        Запрос.освободить();

        return resultAuth;
    }
}
