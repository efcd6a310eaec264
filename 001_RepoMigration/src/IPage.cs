/*
 * Wizard pages answer whether to advance or cancel, and run when shown.
 */
using com.ms.vjsharp.cor;

[JavaInterface]
public interface IPage
{
    bool canAdvance();

    bool cancel();

    bool execute();
}
