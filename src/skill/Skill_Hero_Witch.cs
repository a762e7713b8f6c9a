namespace skill
{
}
