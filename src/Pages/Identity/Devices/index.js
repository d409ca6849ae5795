(() => {
    const reload = galralin.dataTable(document.getElementById('DevicesTable'),
        ['userId', 'deviceId', 'name', 'os', 'model', 'type', 'isActive', 'otherInfo', d => new Date(d.creationTime).toLocaleString()],
        device => galralin.openModal('/Identity/Devices/EditModal?id=' + device.id, reload),
        () => identityDevice.devices.getList(identityDevice.filters.get()));
    identityDevice.filters.bind(reload);
    document.getElementById('NewDeviceButton').onclick = () => galralin.openModal('/Identity/Devices/CreateModal', reload);
})();
